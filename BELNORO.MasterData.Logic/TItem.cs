/*
 * Represents one entry of an item list: a group, a path, an ID and a position-number part that the
 * list fills in, an item type and, for repeats, a link to the reference item. TItemList clears and
 * fills StatusList during its checks. GetLongText and GetOldItemTypeString derive a long text list
 * and a type label from the group and the reference.
 */
namespace BELNORO.MasterData.Logic {
    public class TItem {
        #region public properties
        public System.Collections.ArrayList StatusList {
            get { return _StatusList; }
        }
        public string ID { get { return _ID; } set { _ID = value; } }
        public bool IsFromGAEBIn { get { return _IsFromGAEBIn; } set { _IsFromGAEBIn = value; } }
        public string RNoPart { get { return _RNoPart; } set { _RNoPart = value; } }
        public TItemType ItemType { get { return _ItemType; } set { _ItemType = value; } }
        public TGroup Group { get { return _Group; } set { _Group = value; } }
        public TItem ReferenceItem { get { return _ReferenceItem; } set { _ReferenceItem = value; } }
        public System.Collections.ArrayList Path { get { return _Path; } set { _Path = value; } }
        public bool Checked { get { return _Checked; } set { _Checked = value; } }
        #endregion

        #region private properties
        private System.Collections.ArrayList _StatusList = new System.Collections.ArrayList();
        private string _ID;
        private string _RNoPart;
        private TItemType _ItemType;
        private TGroup _Group;
        private TItem _ReferenceItem;
        private System.Collections.ArrayList _Path = new System.Collections.ArrayList();
        private bool _Checked;
        private bool _IsFromGAEBIn;
        #endregion

        /// <summary>
        /// The path list is stored as given and may be null, which replaces the empty list from the
        /// field initializer.
        /// </summary>
        public TItem(TGroup aGroup, System.Collections.ArrayList alPath) {
            Group = aGroup;
            Path = alPath;
        }

        #region public functions
        /// <summary>
        /// Statuses pile up until the owner clears the list; duplicates are not filtered.
        /// </summary>
        public void AddStatus(TStatus aStatus) {
            if(_StatusList == null)
                _StatusList = new System.Collections.ArrayList();

            _StatusList.Add(aStatus);
        }
        /// <summary>
        /// When the item has a ReferenceItem, the long text list is built from its own group and
        /// the reference's group; otherwise it uses its own group only.
        /// </summary>
        public TLongTextList GetLongText() {
            if(ReferenceItem == null)
                return new TLongTextList(Group);

            return new TLongTextList(Group, ReferenceItem.Group);
        }

        /// <summary>
        /// Later checks overwrite earlier ones, so item type beats group flags. Among the flags,
        /// remark beats sum description, which beats sub description, so a group that is both sum
        /// description and remark yields "Hinweis". With no match the result is the enum name of
        /// TItemType.Normal.
        /// </summary>
        public string GetOldItemTypeString() {
            string vType = TItemType.Normal.ToString();

            if(Group.IsSubDescr)
                vType = "Unterbeschreibung";

            if(Group.IsSumDescr)
                vType = "Leitbeschreibung";

            if(Group.IsRemark)
                vType = "Hinweis";

            if(ItemType == TItemType.Reference)
                vType = "Bezugsbeschreibung";

            if(ItemType == TItemType.Repeat)
                vType = "Wiederholungsbeschreibung";

            return vType;
        }
        #endregion
    }
}
