using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Markup;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsRecentFileList
{
    /// <summary>
    /// TMRUList
    /// - Most recently used documents
    /// - most recently used file = RecentFileList[0]
    /// </summary>
    public class TMRUList
    {
        /// <summary>
        /// List of recent file (newest to oldest)
        /// </summary>
        private List<TMRUFile> _fileList = null;

        /// <summary>
        /// Create the object
        /// </summary>
        public TMRUList()
        {
            // Created here so RecentFileList is never null, since the property has no setter.
            _fileList = new List<TMRUFile>();
        }

        /// <summary>
        /// List of recentFiles (newest to oldest)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<TMRUFile> RecentFileList
        {
            // Returns the live list, so callers edit entries in place and must keep the newest at
            // index 0.
            get { return _fileList; }
        }
    }
}
