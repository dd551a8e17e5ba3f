// Stand-in for ZipStorer (single-file zip class, not served by NuGet): the members FileHelper calls, over System.IO.Compression.ZipArchive.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

public class ZipStorer : IDisposable
{
    /// <summary>
    /// Only Deflate exists here; the real ZipStorer also offers Store.
    /// </summary>
    public enum Compression : ushort { Deflate = 8 }

    public class ZipFileEntry
    {
        public string FilenameInZip;
    }

    private ZipArchive _archive;

    private ZipStorer(ZipArchive pArchive) { _archive = pArchive; }

    public static ZipStorer Create(Stream pStream, string pComment)
    {
        return new ZipStorer(new ZipArchive(pStream, ZipArchiveMode.Create, true));
    }

    public static ZipStorer Open(string pFileName, FileAccess pAccess)
    {
        return new ZipStorer(new ZipArchive(new FileStream(pFileName, FileMode.Open, pAccess), ZipArchiveMode.Read));
    }

    public void AddFile(Compression pMethod, string pPathname, string pFilenameInZip, string pComment)
    {
        using (Stream source = File.OpenRead(pPathname))
            AddStream(pMethod, pFilenameInZip, source, File.GetLastWriteTime(pPathname), pComment);
    }

    public void AddStream(Compression pMethod, string pFilenameInZip, Stream pSource, DateTime pModTime, string pComment)
    {
        // pMethod and pComment are ignored: each entry gets CompressionLevel.Optimal and no
        // comment, where the real ZipStorer uses the chosen method and stores the comment.
        ZipArchiveEntry entry = _archive.CreateEntry(pFilenameInZip, CompressionLevel.Optimal);
        entry.LastWriteTime = pModTime;
        using (Stream target = entry.Open())
            pSource.CopyTo(target);
    }

    public List<ZipFileEntry> ReadCentralDir()
    {
        return _archive.Entries.Select(e => new ZipFileEntry { FilenameInZip = e.FullName }).ToList();
    }

    public bool ExtractFile(ZipFileEntry pEntry, string pFilename)
    {
        using (Stream target = File.Create(pFilename))
            return ExtractFile(pEntry, target);
    }

    public bool ExtractFile(ZipFileEntry pEntry, Stream pStream)
    {
        ZipArchiveEntry entry = _archive.GetEntry(pEntry.FilenameInZip);
        if (entry == null)
            return false;
        using (Stream source = entry.Open())
            source.CopyTo(pStream);
        return true;
    }

    public void Close()
    {
        if (_archive != null)
            _archive.Dispose();
        _archive = null;
    }

    public void Dispose() { Close(); }
}
