using System;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsRecentFileList
{
    /// <summary>
    /// TLoadFileEventArgs
    /// - EventArgs with the information of which file should be loaded
    /// </summary>
    public class TLoadFileEventArgs : EventArgs
    {
        private TMRUFile _file;

        /// <summary>
        /// create object
        /// </summary>
        public TLoadFileEventArgs(TMRUFile AIFileToLoad)
        {
            // A null file is rejected here, and the field is set nowhere else, so FileToLoad is
            // never null.
            if (AIFileToLoad == null)
                throw new ArgumentNullException("AIFileToLoad");

            _file = AIFileToLoad;
        }

        /// <summary>
        /// File to load
        /// </summary>
        public TMRUFile FileToLoad
        {
            get { return _file; }
        }
    }
}
