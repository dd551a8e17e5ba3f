/*
 * Gathers static helpers for the file system: guards that throw ArgumentException when a file or
 * directory is or is not present, text, XML and binary read/write of single objects, clearing and
 * removing directories, and packing files or named streams into a .zip placed beside the given
 * file and unpacking it again. Each writer first runs the overwrite guard and each loader the
 * existence guard, so a bad path fails with a readable message before any stream is opened.
 * ZipStorer does the archive work, with Deflate compression for every entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Weltetro.Localisation.PriceCalculation
{
    class FileHelper
    {
        /// <summary>
        /// Throws only when the file is already there and overwriting was not allowed; a missing
        /// file or pOverwrite = true passes silently.
        /// </summary>
        public static void CheckFileExists(String pFileName, bool pOverwrite)
        {
            if (File.Exists(pFileName) && !pOverwrite)
            {
                throw new ArgumentException("File '" + pFileName + "' already exists.");
            }
        }

        /// <summary>
        /// Opposite check to the overload above: throws when the file is absent.
        /// </summary>
        public static void CheckFileExists(String pFileName)
        {
            if (!File.Exists(pFileName))
            {
                throw new ArgumentException("File '" + pFileName + "' does not exist.");
            }
        }

        public static void CheckDirectoryExists(String pPath)
        {
            if (!Directory.Exists(pPath))
            {
                throw new ArgumentException("Directory '" + pPath + "' does not exist.");
            }
        }

        /// <summary>
        /// With pOverwrite true the whole file is replaced; otherwise the text goes through
        /// AppendAllText, which creates the file when it does not exist.
        /// </summary>
        public static void WriteTextFile(String pFileName, String pText, bool pOverwrite = true)
        {
            CheckFileExists(pFileName, pOverwrite);
            if (pOverwrite)
            {
                File.WriteAllText(pFileName, pText);
            }
            else
            {
                File.AppendAllText(pFileName, pText);
            }
        }

        public static String LoadTextFile(String pFileName)
        {
            CheckFileExists(pFileName);
            return File.ReadAllText(pFileName);
        }


        /// <summary>
        /// The serializer is built from the runtime type of pData, not a declared type, so pData
        /// must not be null and must be a type XmlSerializer can handle.
        /// </summary>
        public static void WriteXMLFile(String pFileName, Object pData, bool pOverwrite = true)
        {
            CheckFileExists(pFileName, pOverwrite);
            XmlSerializer vSerializer = new XmlSerializer(pData.GetType());
            using (Stream vStream = File.Open(pFileName, System.IO.FileMode.Create))
            {
                vSerializer.Serialize(vStream, pData);
            }
        }

        public static T LoadXMLFile<T>(String pFileName)
        {
            CheckFileExists(pFileName);
            XmlSerializer vSerializer = new XmlSerializer(typeof(T));
            // The existence guard has already run, so OpenOrCreate opens the file here rather than
            // creating an empty one.
            using (Stream vStream = File.Open(pFileName, System.IO.FileMode.OpenOrCreate))
            {
                return (T)vSerializer.Deserialize(vStream);
            }
        }

        public static void WriteBinaryFile(String pFileName, Object pData, bool pOverwrite = true)
        {
            CheckFileExists(pFileName, pOverwrite);
            // FileMode.Create truncates an existing file, so a shorter object leaves no trailing
            // bytes from an earlier write.
            using (Stream vStream = File.Open(pFileName, System.IO.FileMode.Create))
            {
                BinaryFormatter vFormatter = new BinaryFormatter();
                vFormatter.Serialize(vStream, pData);
            }
        }

        public static T LoadBinaryFile<T>(String pFileName)
        {
            CheckFileExists(pFileName);
            using (Stream vStream = File.Open(pFileName, System.IO.FileMode.Open))
            {
                BinaryFormatter vFormatter = new BinaryFormatter();
                return (T)vFormatter.Deserialize(vStream);
            }
        } 

        /// <summary>
        /// Keeps the directory itself and removes only its contents: first the top-level files,
        /// then each subdirectory recursively.
        /// </summary>
        public static void EmptyOrCreateDirectory(String pPath)
        {
            DirectoryInfo diPath = new DirectoryInfo(pPath);
            if (diPath.Exists)
            {
                foreach (FileInfo file in diPath.GetFiles())
                {
                    file.Delete();
                }
                foreach (DirectoryInfo subDirectory in diPath.GetDirectories())
                {
                    subDirectory.Delete(true);
                }
            }
            else
            {
                diPath.Create();
            }
        }

        /// <summary>
        /// Does nothing when the directory is absent, so it can be called repeatedly.
        /// </summary>
        public static void DeleteDirectory(String pPath)
        {
            DirectoryInfo diPath = new DirectoryInfo(pPath);
            if (diPath.Exists)
            {
                diPath.Delete(true);
            }
        }

        /// <summary>
        /// Writes the archive beside the source with the extension swapped, for example
        /// C:\data\prices.xml becomes C:\data\prices.zip holding one entry named prices.xml; an
        /// existing zip of that name is overwritten.
        /// </summary>
        public static void ZipFile(String pFileName)
        {
            CheckFileExists(pFileName);
            String vFileDirectory = Path.GetDirectoryName(pFileName);
            String vFileNameWithoutExtesion = Path.GetFileNameWithoutExtension(pFileName);
            String vFileExtension = Path.GetExtension(pFileName);
            using (Stream vZipFile = File.Open(Path.Combine(vFileDirectory, vFileNameWithoutExtesion + ".zip"), System.IO.FileMode.Create))
            {
                using (ZipStorer vZipper = ZipStorer.Create(vZipFile, "Kommentar"))
                {
                  vZipper.AddFile(ZipStorer.Compression.Deflate, pFileName, vFileNameWithoutExtesion + vFileExtension, String.Empty);
                }
            }
        }

        /// <summary>
        /// The zip path is derived from pFileName exactly as in the overload above, but each entry
        /// comes from pStreams, named by its key and stamped with the current time.
        /// </summary>
        public static void ZipFile(String pFileName, Dictionary<String,Stream> pStreams)
        {
          CheckFileExists(pFileName, true);
          String vFileDirectory = Path.GetDirectoryName(pFileName);
          String vFileNameWithoutExtesion = Path.GetFileNameWithoutExtension(pFileName);
          String vFileExtension = Path.GetExtension(pFileName);
          using (Stream vZipFile = File.Open(Path.Combine(vFileDirectory, vFileNameWithoutExtesion + ".zip"), System.IO.FileMode.Create))
          {
            using (ZipStorer vZipper = ZipStorer.Create(vZipFile, "Kommentar"))
            {
              foreach (String vEntryName in pStreams.Keys)
              {
                vZipper.AddStream(ZipStorer.Compression.Deflate, vEntryName, pStreams[vEntryName], DateTime.Now, String.Empty);
              }
            }
          }
        }

        /// <summary>
        /// Extracts every entry from the archive's central directory into the archive's own folder,
        /// keeping each entry's stored name as its relative path.
        /// </summary>
        public static void UnZipFile(String pFileName)
        {
            CheckFileExists(pFileName);
            String vFileDirectory = Path.GetDirectoryName(pFileName);
            using (ZipStorer vUnZipper = ZipStorer.Open(pFileName, FileAccess.Read))
            {
                List<ZipStorer.ZipFileEntry> vContents = vUnZipper.ReadCentralDir();
                foreach (ZipStorer.ZipFileEntry vItem in vContents)
                {
                    vUnZipper.ExtractFile(vItem, Path.Combine(vFileDirectory, vItem.FilenameInZip));
                }
                vUnZipper.Close();
            }
        }

        /// <summary>
        /// Keeps everything in memory: each entry gets its own MemoryStream keyed by its name in
        /// the archive, and the caller owns and must dispose the returned streams.
        /// </summary>
        public static Dictionary<String, Stream> UnZipFileToStreams(String pFileName)
        {
            CheckFileExists(pFileName);
            String vFileDirectory = Path.GetDirectoryName(pFileName);
            Dictionary<String, Stream> vStreams = new Dictionary<string, Stream>();
            using (ZipStorer vUnZipper = ZipStorer.Open(pFileName, FileAccess.Read))
            {
                List<ZipStorer.ZipFileEntry> vContents = vUnZipper.ReadCentralDir();
                foreach (ZipStorer.ZipFileEntry vItem in vContents)
                {
                    Stream vStream = new MemoryStream();
                    vUnZipper.ExtractFile(vItem, vStream);
                    // Rewinds after extraction so readers start at the first byte instead of at
                    // the end of the data just written.
                    vStream.Position = 0;
                    // Dictionary.Add throws on a name that is already present, so an archive
                    // holding two entries with the same name fails here.
                    vStreams.Add(vItem.FilenameInZip, vStream);
                }
                vUnZipper.Close();
            }
            return vStreams;
        }
    }
}
