using System;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsRecentFileList
{
    /// <summary>
    /// TMRUFile
    /// - holds the MRU information of a file
    /// </summary>
    public class TMRUFile
    {
        /// <summary>
        /// path of the file
        /// </summary>
        private string _filePath = string.Empty;

        /// <summary>
        /// create the object
        /// </summary>
        public TMRUFile()
        { }

        /// <summary>
        /// create the object and set the path for the MRU file
        /// </summary>
        public TMRUFile(string AIFilePath)
        {
            if (string.IsNullOrEmpty(AIFilePath))
                throw new ArgumentNullException("AIFilePath");

            // Goes through the setter, so both the constructor and XAML loading reject an empty
            // path.
            FilePath = AIFilePath;
        }

        #region Overrides

        /// <summary>
        ///Determines whether the specified System.Object is equal to the current System.Object
        /// - uses the _filePath for comparing
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (obj == this)
                return true;

            TMRUFile mruFile = obj as TMRUFile;
            if (mruFile == null)
                return false;

            // Ordinal, case-sensitive comparison. Two objects built with the parameterless
            // constructor share the empty path and are equal.
            return _filePath.Equals(mruFile._filePath);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the same field as Equals, so equal files hash alike. Changing FilePath while
            // the object sits in a hashed collection breaks lookups.
            return _filePath.GetHashCode();
        }

        #endregion

        #region properties

        /// <summary>
        /// Path of the file
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                // Once a path is set, it can never become empty again.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException("FilePath");

                _filePath = value;
            }
        }

        /// <summary>
        /// Name of the file with extension
        /// </summary>
        public string DisplayName
        {
            // For example, "C:\docs\a.pdf" gives "a.pdf", and Extension gives ".pdf".
            get { return System.IO.Path.GetFileName(_filePath); }
        }

        /// <summary>
        /// Extension of the File
        /// </summary>
        public string Extension
        {
            get { return System.IO.Path.GetExtension(_filePath); }
        }

        #endregion
    }
}
