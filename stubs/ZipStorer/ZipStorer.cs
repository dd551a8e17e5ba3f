// Stand-in for ZipStorer (single-file zip class, not served by NuGet): the members FileHelper calls, over System.IO.Compression.ZipArchive.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

public class ZipStorer : IDisposable
{
    public enum Compression : ushort { Store = 0, Deflate = 8 }

    public class ZipFileEntry
    {
        public string FilenameInZip;
        public string Comment;
        public DateTime ModifyTime;
    }

    private ZipArchive _archive;

    private ZipStorer(ZipArchive pArchive) { _archive = pArchive; }

    public static ZipStorer Create(Stream pStream, string pComment)
    {
        return new ZipStorer(new ZipArchive(pStream, ZipArchiveMode.Create, true));
    }

    public static ZipStorer Open(string pFileName, FileAccess pAccess)
    {
        Stream stream = new FileStream(pFileName, FileMode.Open, pAccess);
        return new ZipStorer(new ZipArchive(stream, pAccess == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update));
    }

    public void AddFile(Compression pMethod, string pPathname, string pFilenameInZip, string pComment)
    {
        using (Stream source = File.OpenRead(pPathname))
            AddStream(pMethod, pFilenameInZip, source, File.GetLastWriteTime(pPathname), pComment);
    }

    public void AddStream(Compression pMethod, string pFilenameInZip, Stream pSource, DateTime pModTime, string pComment)
    {
        ZipArchiveEntry entry = _archive.CreateEntry(pFilenameInZip, pMethod == Compression.Store ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
        entry.LastWriteTime = pModTime;
        using (Stream target = entry.Open())
            pSource.CopyTo(target);
    }

    public List<ZipFileEntry> ReadCentralDir()
    {
        return _archive.Entries.Select(e => new ZipFileEntry { FilenameInZip = e.FullName, ModifyTime = e.LastWriteTime.DateTime }).ToList();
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
