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
            foreach (DriveInfo IDrive in DriveInfo.GetDrives()) {
                LResult.Append(IDrive.Name + "\t" + IDrive.DriveType);
                if (IDrive.IsReady) {
                    LResult.Append("\t" + IDrive.DriveFormat + "\t" + IDrive.TotalSize + "\t" + IDrive.AvailableFreeSpace);
                }
                LResult.AppendLine();
            }
            return LResult.ToString();
        }

        private static string GetProcesses() {
            StringBuilder LResult = new StringBuilder();
            foreach (Process IProcess in Process.GetProcesses()) {
                LResult.AppendLine(IProcess.Id + "\t" + IProcess.ProcessName);
            }
            return LResult.ToString();
        }

        private static string GetAssemblies() {
            StringBuilder LResult = new StringBuilder();
            foreach (Assembly IAssembly in AppDomain.CurrentDomain.GetAssemblies()) {
                LResult.AppendLine(IAssembly.FullName + "\t" + (IAssembly.IsDynamic ? string.Empty : IAssembly.Location));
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
            foreach (KeyValuePair<string, Func<string>> ICommand in LCommands) {
                string LOutput;
                try {
                    LOutput = ICommand.Value();
                }
                catch (Exception ILException) {
                    LOutput = ILException.ToString();
                }
                File.WriteAllText(Path.Combine(AIDumpFileBaseDirectory, ICommand.Key), LOutput);
            }
        }
        #endregion

        #region ' CreateDump '
        /// <summary>
        ///     Erstellt die Dump-Datei und gibt ihren Pfad zurück.
        /// </summary>
        public string CreateDump() {
            string LDumpFileBaseDirectory = Path.Combine(
                Path.GetTempPath(),
                "SystemInfo_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(LDumpFileBaseDirectory);
            try {
                ExecuteCommands(LDumpFileBaseDirectory);
                RaiseAfterCommandsExecuted(new TDumpSystemInfoEventArgs(LDumpFileBaseDirectory));

                string LDumpFile = LDumpFileBaseDirectory + ".zip";
                ZipFile.CreateFromDirectory(LDumpFileBaseDirectory, LDumpFile);
                return LDumpFile;
            }
            finally {
                Directory.Delete(LDumpFileBaseDirectory, true);
            }
        }
        #endregion
    }
}
