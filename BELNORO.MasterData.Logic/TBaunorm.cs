/*
 * Holds one building standard's identifying data and the topic citations attached to it. The
 * scalar values are fixed at construction and can only be read, while citations can only be
 * appended through AddZitat.
 */
namespace BELNORO.MasterData.Logic
{
    using System;
    using System.Collections.Generic;

    public class TBaunorm
    {
        private string _Id;
        private string _Number;
        private string _Title;
        private string _IssueDate;
        private bool _IsLatest;

        /// <summary>
        /// Filled only through AddZitat; it starts empty and is never null.
        /// </summary>
        private List<TBaunormZitat> _NormenZitate;

        public TBaunorm(string Id, string number, string title, string issueDate, bool isLatest)
        {
            _Id = Id;
            _Number = number;
            _Title = title;
            _IssueDate = issueDate;
            _IsLatest = isLatest;

            _NormenZitate = new List<TBaunormZitat>();
        }

        public string Id
        {
            get { return _Id; }
        }

        public string Number
        {
            get { return _Number; }
        }

        public string IssueDate
        {
            get { return _IssueDate; }
        }

        public bool IsLatest
        {
            get { return _IsLatest; }
        }

        public string Titel
        {
            get { return _Title; }
        }

        /// <summary>
        /// Returns a fresh array copy on every read, so callers cannot change the internal list,
        /// and each search over it allocates.
        /// </summary>
        public TBaunormZitat[] Zitate
        {
            get { return _NormenZitate.ToArray(); }
        }

        /// <summary>
        /// Both stay -1 unless assigned; TBaunormenMasterData sets them from the first and second
        /// digit runs found in Number.
        /// </summary>
        public int Sort1 { get; set; } = -1;
        public int Sort2 { get; set; } = -1;

        public void AddZitat(TBaunormZitat zitat)
        {
            if (zitat == null)
            {
                throw new ArgumentNullException("zitat");
            }
            _NormenZitate.Add(zitat);
        }
    }
}
