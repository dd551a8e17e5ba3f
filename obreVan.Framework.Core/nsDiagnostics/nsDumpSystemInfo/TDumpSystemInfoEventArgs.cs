namespace nsvalviZo.nsFramework.nsCore.nsDiagnostics.nsDumpSystemInfo {
    using System;

    /// <summary>
    ///     Argumente von TDumpSystemInfo.AfterCommandsExecuted: das Verzeichnis, das in die Dump-Datei gepackt wird.
    /// </summary>
    public class TDumpSystemInfoEventArgs : EventArgs {
        #region ' Constructor '
        public TDumpSystemInfoEventArgs(string AIDumpFileBaseDirectory) {
            DumpFileBaseDirectory = AIDumpFileBaseDirectory;
        }
        #endregion

        #region ' Properties '
        /// <summary>
        /// The directory exists only while AfterCommandsExecuted handlers run. CreateDump deletes
        /// it after packing.
        /// </summary>
        public string DumpFileBaseDirectory { get; private set; }
        #endregion
    }
}
