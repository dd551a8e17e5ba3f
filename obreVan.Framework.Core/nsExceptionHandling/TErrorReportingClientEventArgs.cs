/*
 * Carries the file paths that BeforSendErrorReport handlers add. The list instance is fixed, and
 * only its contents change.
 */
namespace nsvalviZo.nsFramework.nsCore.nsExceptionHandling {
    using System;
    using System.Collections.Generic;

    public class TErrorReportingClientEventArgs : EventArgs {
        public TErrorReportingClientEventArgs() {
            this.IncludingFiles = new List<string>();
        }

        public List<string> IncludingFiles { get; private set; }
    }
}
