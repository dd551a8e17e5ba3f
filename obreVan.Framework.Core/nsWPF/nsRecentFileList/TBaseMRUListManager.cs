using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsRecentFileList
{
    /// <summary>
    /// TBaseMRUListManager
    /// - basic class for a recent file list
    /// - this class should be used as base class for implementation of different
    /// RecentFileLists
    /// - for example you can implement a Ribbon-based MRU for the Ribbon-Explorer
    /// - this class is only for file-path loading management about recent files
    /// - you have to implement a concrete loader for the different file types
    /// </summary>
    public class TBaseMRUListManager
    {
        /// <summary>
        /// Most Recently Used list, new items are being added on insert 0
        /// - the MRU list is always sorted from the newest to the oldest item
        /// </summary>
        private TMRUList _recentList = null;

        /// <summary>
        /// default MRU list lenght
        /// </summary>
        private int _listLenght = 10;

        /// <summary>
        /// path of the saved list (from previous sessions)
        /// </summary>
        private string _saveListPath = string.Empty; //default value "" for load

        #region private functions

        /// <summary>
        /// if a saved list exists, it will be loaded
        /// </summary>
        private void LoadMRUList()
        {
            //string of a saved list
            string list = LoadMRUList(_saveListPath);

            // A missing or empty file keeps the current list, and MRUListUpdated is not raised.
            if (string.IsNullOrEmpty(list))
                return;

            try
            {
                //parse the xaml to a TMRUList;
                _recentList = XamlReader.Parse(list) as TMRUList;

                if (_recentList == null)
                    _recentList = new TMRUList();

                //notify menu about the update
                MRUListUpdated();
            }
            catch (Exception e)
            {
                TExceptionPolicy.HandleException(e, TBaseMRUListManagerRES.Exception_PolicyName);
            }
        }

        /// <summary>
        /// save the MRU list
        /// </summary>
        private void SaveMRUList()
        {
            // The whole list is rewritten on every change, not appended.
            string list = System.Windows.Markup.XamlWriter.Save(_recentList);
            // With an empty _saveListPath (left so when the constructor returns early), the base
            // overload throws ArgumentNullException here.
            SaveMRUList(_saveListPath, list);
            //notify menu about the update
            MRUListUpdated();
        }

        /// <summary>
        /// crop the list if the max lenght was reached
        /// </summary>
        private void CropRecentList()
        {
            // Removes from the end, where the oldest entries are. For example, with length 10 and
            // 11 entries, index 10 is dropped.
            while (_recentList.RecentFileList.Count > _listLenght)
                _recentList.RecentFileList.RemoveAt(_recentList.RecentFileList.Count - 1);
        }

        #endregion

        #region protected functions

        /// <summary>
        /// Save the string of a saved list (MRU) as xaml in the file.
        /// </summary>
        protected virtual void SaveMRUList(string AIFilePath, string AIMRUList)
        {
            if (string.IsNullOrEmpty(AIFilePath))
                throw new ArgumentNullException("AIFilePath");

            if (string.IsNullOrEmpty(AIMRUList))
                throw new ArgumentNullException("AIMRUList");

            try
            {
                //save the serialized xaml file
                System.IO.File.WriteAllText(AIFilePath, AIMRUList);
            }
            catch (Exception e)
            {
                TExceptionPolicy.HandleException(e, TBaseMRUListManagerRES.Exception_PolicyName);
            }
        }

        /// <summary>
        /// Load and return the the string of a saved list (MRU)
        /// </summary>
        protected virtual string LoadMRUList(string AIFilePath)
        {
            if (string.IsNullOrEmpty(AIFilePath))
                throw new ArgumentNullException("AIFilePath");

            // A missing file is not an error. The empty string tells LoadMRUList to keep the
            // current list.
            if (!System.IO.File.Exists(AIFilePath))
                return string.Empty;

            try
            {
                //load the serialized xaml file
                return System.IO.File.ReadAllText(AIFilePath);
            }
            catch (Exception e)
            {
                TExceptionPolicy.HandleException(e, TBaseMRUListManagerRES.Exception_PolicyName);
            }
            // Reached only when the exception policy handled a read error without rethrowing.
            return string.Empty;
        }

        /// <summary>
        /// automatically called after the MRU list was changed
        /// - overwrite for edetional functionallity to force updates to GUI
        /// </summary>
        protected virtual void MRUListUpdated()
        {
        }

        #endregion

        #region constructor

        /// <summary>
        /// create the object and load the MRU from the default file, if the file exists
        /// </summary>
        public TBaseMRUListManager()
        {
            // Created before any early return, so MRUList is never null.
            _recentList = new TMRUList();
            //load MRU list
            Process proc = Process.GetCurrentProcess();

            ProcessModule module = proc.MainModule;
            if (module == null)
                return;

            Assembly assembly = Assembly.LoadFile(module.FileName);
            if (assembly == null)
                return;

            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // The file is named after the executable, without extension, directly in the
            // ApplicationData folder. For example, "App.exe" gives the file "App".
            _saveListPath = System.IO.Path.Combine(appDataPath, System.IO.Path.GetFileNameWithoutExtension(assembly.Location));

            LoadMRUList();
        }

        #endregion

        #region public functions

        /// <summary>
        /// New file loaded/created -> add to the MRU list
        /// </summary>
        public virtual void FileLoaded(string AIFilePath)
        {
            if (string.IsNullOrEmpty(AIFilePath))
                throw new ArgumentNullException("AIFilePath");

            TMRUFile mruFile = new TMRUFile(AIFilePath);
            // Equality is by the exact, case-sensitive path string. A listed path moves to the top
            // instead of appearing twice, but paths differing only in case stay separate.
            if (_recentList.RecentFileList.Contains(mruFile))
                _recentList.RecentFileList.Remove(mruFile);

            _recentList.RecentFileList.Insert(0, mruFile);
            // Cropped before saving, so the file never holds more than ListLenght entries.
            CropRecentList();
            SaveMRUList();
        }

        /// <summary>
        /// set the path where the recent file list will be saved
        /// </summary>
        public void SetSaveListPath(string AISavePath)
        {
            if (string.IsNullOrEmpty(AISavePath))
                throw new ArgumentNullException("AISavePath");

            _saveListPath = AISavePath;
            // Reads from the new path. If that file is missing, the current entries stay and are
            // written there on the next FileLoaded.
            LoadMRUList();
        }

        /// <summary>
        /// MRU list (can be bound from a GUI menu)
        /// </summary>
        public TMRUList MRUList
        {
            get { return _recentList; }
        }

        /// <summary>
        /// Gets the file path where the MRU list will be serialized
        /// - can be changed with SetSaveListPath
        /// </summary>
        public string SaveListPath
        {
            get { return _saveListPath; }
        }

        /// <summary>
        /// Lenght of the MRU list default=10
        /// </summary>
        public int ListLenght
        {
            get { return _listLenght; }
            set
            {
                // Values below 1 are rejected. A shorter length only takes effect on the next
                // FileLoaded, because that is the only place the list is cropped.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("ListLenght");

                _listLenght = value;
            }
        }

        #endregion
    }
}
