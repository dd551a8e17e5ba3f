/*
 * Collects system information into text files in a fresh temporary directory, lets subscribers add
 * their own files, zips the directory and returns the path of the zip. CreateDump drives the
 * sequence: it creates the directory, runs each collector through ExecuteCommands, raises
 * AfterCommandsExecuted, zips, and then deletes the directory. A collector's failure is written
 * into its file instead of stopping the dump, while failures in writing a file, in an event
 * handler or in zipping propagate to the caller.
 */
namespace nsvalviZo.nsFramework.nsCore.nsDiagnostics.nsDumpSystemInfo {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Reflection;
    using System.Text;

    /// <summary>
    ///     Sammelt Systeminformationen (Betriebssystem, Rechner, Laufwerke, Prozesse, Assemblies) in Dateien eines
    ///     neuen Verzeichnisses und packt dieses in eine Dump-Datei (Zip).
    /// </summary>
    public class TDumpSystemInfo {
        #region ' Events (AfterCommandsExecuted) '
        /// <summary>
        ///     Nach dem Sammeln, vor dem Packen: weitere Dateien können in DumpFileBaseDirectory abgelegt werden.
        /// </summary>
        public event EventHandler<TDumpSystemInfoEventArgs> AfterCommandsExecuted;

        /// <summary>
        /// Copies the delegate first, so a handler removed on another thread between the null check
        /// and the call cannot cause a NullReferenceException.
        /// </summary>
        private void RaiseAfterCommandsExecuted(TDumpSystemInfoEventArgs AIArgs) {
            EventHandler<TDumpSystemInfoEventArgs> LTempEventHandler = this.AfterCommandsExecuted;
            if (LTempEventHandler != null) {
                LTempEventHandler(this, AIArgs);
            }
        }
        #endregion

        #region ' Commands '
        private static string GetSystemInfo() {
            StringBuilder LResult = new StringBuilder();
            // Round-trip format "o" includes fractional seconds and the local time-zone offset.
            LResult.AppendLine("Created: " + DateTime.Now.ToString("o"));
            LResult.AppendLine("MachineName: " + Environment.MachineName);
            LResult.AppendLine("UserName: " + Environment.UserDomainName + "\\" + Environment.UserName);
            LResult.AppendLine("OSVersion: " + Environment.OSVersion);
            LResult.AppendLine("Is64BitOperatingSystem: " + Environment.Is64BitOperatingSystem);
            LResult.AppendLine("Is64BitProcess: " + Environment.Is64BitProcess);
            LResult.AppendLine("ProcessorCount: " + Environment.ProcessorCount);
            LResult.AppendLine("CLRVersion: " + Environment.Version);
            LResult.AppendLine("CommandLine: " + Environment.CommandLine);
            LResult.AppendLine("CurrentDirectory: " + Environment.CurrentDirectory);
            LResult.AppendLine("SystemDirectory: " + Environment.SystemDirectory);
            LResult.AppendLine("WorkingSet: " + Environment.WorkingSet);
            return LResult.ToString();
        }

        private static string GetDrives() {
            StringBuilder LResult = new StringBuilder();
            foreach (DriveInfo LDrive in DriveInfo.GetDrives()) {
                LResult.Append(LDrive.Name + "\t" + LDrive.DriveType);
                // Format and sizes are read only for ready drives, since these properties throw
                // IOException on a drive that is not ready, such as an empty card reader.
                if (LDrive.IsReady) {
                    LResult.Append("\t" + LDrive.DriveFormat + "\t" + LDrive.TotalSize + "\t" + LDrive.AvailableFreeSpace);
                }
                LResult.AppendLine();
            }
            return LResult.ToString();
        }

        private static string GetProcesses() {
            StringBuilder LResult = new StringBuilder();
            foreach (Process LProcess in Process.GetProcesses()) {
                try {
                    LResult.AppendLine(LProcess.Id + "\t" + LProcess.ProcessName);
                }
                catch (InvalidOperationException) {
                    // inzwischen beendet
                }
            }
            return LResult.ToString();
        }

        private static string GetAssemblies() {
            StringBuilder LResult = new StringBuilder();
            foreach (Assembly LAssembly in AppDomain.CurrentDomain.GetAssemblies()) {
                // Dynamic assemblies get an empty location, because Location throws
                // NotSupportedException for them.
                LResult.AppendLine(LAssembly.FullName + "\t" + (LAssembly.IsDynamic ? string.Empty : LAssembly.Location));
            }
            return LResult.ToString();
        }

        private static void ExecuteCommands(string AIDumpFileBaseDirectory) {
            Dictionary<string, Func<string>> LCommands = new Dictionary<string, Func<string>> {
                { "System.txt", GetSystemInfo },
                { "Drives.txt", GetDrives },
                { "Processes.txt", GetProcesses },
                { "Assemblies.txt", GetAssemblies }
            };
            foreach (KeyValuePair<string, Func<string>> LCommand in LCommands) {
                string LOutput;
                try {
                    // A failing collector writes its exception text instead of its output, so the
                    // other files are still created.
                    LOutput = LCommand.Value();
                }
                catch (Exception ex) {
                    LOutput = ex.ToString();
                }
                File.WriteAllText(Path.Combine(AIDumpFileBaseDirectory, LCommand.Key), LOutput);
            }
        }
        #endregion

        #region ' CreateDump '
        /// <summary>
        ///     Erstellt die Dump-Datei und gibt ihren Pfad zurück.
        /// </summary>
        public string CreateDump() {
            // A timestamp plus a 32-digit GUID makes the name unique even for two dumps in the
            // same second.
            string LDumpFileBaseDirectory = Path.Combine(
                Path.GetTempPath(),
                "SystemInfo_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(LDumpFileBaseDirectory);
            try {
                ExecuteCommands(LDumpFileBaseDirectory);
                // Handlers run synchronously here, so files they place in the directory are
                // included in the zip.
                RaiseAfterCommandsExecuted(new TDumpSystemInfoEventArgs(LDumpFileBaseDirectory));

                // The zip lies beside the directory in the temp folder and outlives it; nothing
                // here deletes it.
                string LDumpFile = LDumpFileBaseDirectory + ".zip";
                ZipFile.CreateFromDirectory(LDumpFileBaseDirectory, LDumpFile);
                return LDumpFile;
            }
            finally {
                // Runs on success and failure alike, removing the collected files and anything
                // handlers added.
                Directory.Delete(LDumpFileBaseDirectory, true);
            }
        }
        #endregion
    }
}
