/*
 * One citation (topic) inside a standard: caption, link, index, page and flags, all fixed at
 * construction, plus a settable sequence of category ids. The IsLatest flag is copied from the
 * owning standard by the code that builds the citation.
 */
namespace BELNORO.MasterData.Logic
{
    using System.Collections.Generic;

    public class TBaunormZitat
    {
        private string _Id;
        private string _Caption;
        private string _ZitatIndex;
        private string _ZitatPage;
        private string _Url;
        private bool _IsDemo;
        private bool _IsLatest;
        /// <summary>
        /// Null until assigned. The loader assigns a lazily evaluated LINQ query over the XML, so
        /// each enumeration reads the CategoryRef elements again.
        /// </summary>
        private IEnumerable<string> _CategoryRefs;

        public TBaunormZitat(string Id, string caption, string url, string zitatIndex, string zitatPage, bool isDemo, bool isLatest)
        {
            _Id = Id;
            _Caption = caption;
            _Url = url;
            _ZitatIndex = zitatIndex;
            _ZitatPage = zitatPage;
            _IsDemo = isDemo;
            _IsLatest = isLatest;
            _CategoryRefs = null;
        }

        public string Id
        {
            get { return _Id; }
        }

        public string Caption
        {
            get { return _Caption; }
        }

        public string Url
        {
            get { return _Url; }
        }

        public string ZitatIndex
        {
            get { return _ZitatIndex; }
        }

        public string ZitatPage
        {
            get { return _ZitatPage; }
        }

        public bool IsDemo
        {
            get { return _IsDemo; }
        }

        public bool IsLatest
        {
            get { return _IsLatest; }
        }

        /// <summary>
        /// Copies made for query results leave this null.
        /// </summary>
        public IEnumerable<string> CategorieIds
        {
            get { return _CategoryRefs; }
            set { _CategoryRefs = value; }
        }
    }
}
