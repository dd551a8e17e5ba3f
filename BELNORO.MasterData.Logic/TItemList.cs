/*
 * Keeps the ordered list of items and the block structure between them: a sum description followed
 * by its sub descriptions, and a reference item followed by repeat items that point back to it.
 * Inserting, duplicating, moving and deleting go through this class so that these blocks move as
 * units, and a SortedList of used IDs keeps item IDs unique. SetNewIDs fills in missing IDs and
 * recomputes each item's position number. CheckItems attaches statuses to items whose blocks are
 * broken or whose repeats do not fit their reference. Many mutating calls also set EditingItem or
 * SelectedItem for the caller to read back.
 */
using System;
using System.Collections;
using Weltetro.Localisation.PriceCalculation;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Collections.Generic;
using System.IO.Compression;

namespace BELNORO.MasterData.Logic {
    public class TItemList {

        #region public functions

        /// <summary>
        /// The caption is copied from the product info once; later changes there are not seen.
        /// Clear then sets the ID, names and labels to the TConstants defaults and reserves the
        /// list ID.
        /// </summary>
        public TItemList(BELNORO.MasterData.Types.TMDProductInfo aProductInfo) {
            _ProductInfo = aProductInfo;
            if(_ProductInfo != null)
                _Caption = _ProductInfo.Caption;
            Clear();
        }

        public int Count {
            get { return _Items.Count; }
        }

        public bool SumSub { get { return _SumSub; } set { _SumSub = value; } }

        public bool RefRep { get { return _RefRep; } set { _RefRep = value; } }

        public string Caption { get { return _Caption; } set { _Caption = value; } }

        public string ProjectLabel { get { return _ProjectLabel; } set { _ProjectLabel = value; } }

        public string ErrorMessage { get { return _ErrorMessage; } set { _ErrorMessage = value; } }

        public string ID { get { return _ID; } set { _ID = value; } }

        public string RNoFormat { get { return _RNoFormat; } }

        public string Name { get { return _Name; } set { _Name = value; } }

        public string NameProject { get { return _NameProject; } set { _NameProject = value; } }

        public BELNORO.MasterData.Types.TMDProductInfo ProductInfo { get { return _ProductInfo; } }

        /// <summary>
        /// Assigning any item, even the current one, wipes EditingItemUserErrorText, so a message
        /// must be written after the item is set.
        /// </summary>
        public TItem EditingItem {
            get { return _EditingItem; }
            set {
                _EditingItemUserErrorText = null;
                _EditingItem = value;
            }
        }

        public TItem SelectedItem { get { return _SelectedItem; } set { _SelectedItem = value; } }

        public string EditingItemUserErrorText { get { return _EditingItemUserErrorText; } set { _EditingItemUserErrorText = value; } }

        public int GetIndexOfItem(TItem aItem) {
            return _Items.IndexOf(aItem);
        }

        public TItem GetItem(int aIndex) {
            return (TItem)_Items[aIndex];
        }

        /// <summary>
        /// Appends at the end; InsertAt decides whether aItemID is taken.
        /// </summary>
        public TItem Add(TGroup aGroup, System.Collections.ArrayList aPath, string aItemID) {
            return InsertAt(aGroup, aPath, aItemID, _Items.Count);
        }

        /// <summary>
        /// Inserts a placeholder item whose group comes from TGroup.CreateEmptyGroup with the
        /// product's interface, and records it for RemoveEmptySumDescrs. The whole list is then
        /// renumbered. Needs a non-null ProductInfo.
        /// </summary>
        public void InsertEmptySumDescrAt(int aIndex) {
            TGroup vGroup = TGroup.CreateEmptyGroup(true, ProductInfo.Interface);
            TItem vItem = new TItem(vGroup, null);
            _Items.Insert(aIndex, vItem);
            if(_EmptySumDescr == null)
                _EmptySumDescr = new System.Collections.ArrayList();
            _EmptySumDescr.Add(vItem);
            SetNewIDs();
        }

        /// <summary>
        /// Removes only the items added by InsertEmptySumDescrAt. Their IDs stay as keys in
        /// _UsedIDs, and the remaining items' RNoPart values are not recomputed here.
        /// </summary>
        public void RemoveEmptySumDescrs() {
            if(_EmptySumDescr != null) {
                foreach(TItem vItem in _EmptySumDescr)
                    _Items.Remove(vItem);
                _EmptySumDescr = null;
            }
        }

        /// <summary>
        /// aItemID is taken only when it is not null and not already a key in _UsedIDs. A duplicate
        /// or null ID leaves the item without an ID until SetNewIDs assigns one. The new item
        /// becomes SelectedItem, while EditingItem is left as it was.
        /// </summary>
        private TItem InsertAt(TGroup aGroup, System.Collections.ArrayList aPath, string aItemID, int aIndex) {
            TItem vItem = new TItem(aGroup, aPath);
            if(aItemID != null && _UsedIDs.IndexOfKey(aItemID) < 0) {
                vItem.ID = aItemID;
                _UsedIDs.Add(aItemID, vItem);
            }
            _Items.Insert(aIndex, vItem);
            SelectedItem = vItem;
            return vItem;
        }

        /// <summary>
        /// Returns null both for unknown IDs and for keys stored with a null value, namely the
        /// list's own ID reserved by Clear and the IDs of deleted items.
        /// </summary>
        public TItem GetItemByID(string aItemID) {
            return (TItem)_UsedIDs[aItemID];
        }

        /// <summary>
        /// Places a new repeat of aRefItem after the run of repeats that directly follows it, or at
        /// the end if that run reaches the end. For [R, P1, P2, N] with P1 and P2 as repeats, the
        /// scan starts at 1, passes P1 and P2 and inserts at 3, giving [R, P1, P2, new, N]. The
        /// scan stops at any non-repeat but does not check which reference the repeats belong to.
        /// </summary>
        public TItem Add(TGroup aGroup, System.Collections.ArrayList aPath, TItem aRefItem, string aItemID) {
            if(aRefItem == null)
                return Add(aGroup, aPath, aItemID);

            bool vAppendNotInsert = true;
            if(vAppendNotInsert) {
                int vIndex = _Items.Count;
                // IndexOf gives -1 when aRefItem is not in the list, so the scan then starts at
                // index 0.
                int vRefIndex = _Items.IndexOf(aRefItem);
                for(int i = vRefIndex + 1; i < _Items.Count; i++) {
                    TItem vItem = GetItem(i);
                    if(vItem.ItemType != TItemType.Repeat) {
                        vIndex = i;
                        break;
                    }
                }
                TItem vRepItem = InsertAt(aGroup, aPath, aItemID, vIndex);
                vRepItem.ReferenceItem = aRefItem;
                vRepItem.ItemType = TItemType.Repeat;
                return vRepItem;
            }
            return null;
        }

        /// <summary>
        /// Out-of-range indexes are ignored, including the -1 that Delete(TItem) passes for an item
        /// not in the list.
        /// </summary>
        public void Delete(int aIndex) {
            if(aIndex < 0 || aIndex > _Items.Count - 1)
                return;
            TItem vItem = _Items[aIndex] as TItem;
            // Turning the item into a normal one first detaches any repeats pointing to it, so
            // none keeps a link to a removed item.
            ConvertToNormal(vItem);
            _Items.RemoveAt(aIndex);
            EditingItem = null;
            // The key stays with a null value, so the deleted ID remains reserved and AssignFreeID
            // never hands it out again.
            if(vItem.ID != null)
                _UsedIDs[vItem.ID] = null;
        }

        public void Delete(TItem aItem) {
            Delete(GetIndexOfItem(aItem));
        }

        public void Clear() {
            _Items.Clear();
            _EditingItemUserErrorText = null;
            _ErrorMessage = null;
            _ID = TConstants.BoQID;
            _Name = TConstants.BoQName;
            _NameProject = TConstants.ProjectName;
            _ProjectLabel = TConstants.ProjectLabel;
            _RNoFormat = null;
            _EditingItem = null;
            _UsedIDs.Clear();
            // The list's own ID is reserved with a null value so that no item can receive the same
            // ID.
            _UsedIDs.Add(_ID, null);
            // Generated IDs start again at ID000001.
            _NextFreeID = 1;
            _EmptySumDescr = null;
        }

        /// <summary>
        /// Keeps a fresh copy of the first item carrying only its group, path, ID and IsFromGAEBIn;
        /// its item type, reference and statuses are dropped. On an empty list this behaves like
        /// Clear.
        /// </summary>
        public void ClearExceptFirst() {
            if(_Items.Count == 0) {
                Clear();
                return;
            }
            TItem vFirstItem = GetItem(0);
            Clear();
            // Clear has emptied _UsedIDs, so the old first ID can be registered again.
            TItem vNewFirstItem = Add(vFirstItem.Group, vFirstItem.Path, vFirstItem.ID);
            vNewFirstItem.IsFromGAEBIn = vFirstItem.IsFromGAEBIn;
            EditingItem = vNewFirstItem;
        }

        /// <summary>
        /// The copy gets the original's item type and shares its ReferenceItem, but has no ID until
        /// SetNewIDs runs. A copy that is a repeat or a sub description goes right after the
        /// original to stay inside its block; any other copy is appended at the end.
        /// </summary>
        public void DuplicateItem(int ItemIndex, TGroup aGroupCopy, System.Collections.ArrayList aPathCopy) {
            TItem vItem = GetItem(ItemIndex);
            TItem vItemCopy = new TItem(aGroupCopy, aPathCopy);
            vItemCopy.ItemType = vItem.ItemType;
            vItemCopy.ReferenceItem = vItem.ReferenceItem;
            if(vItemCopy.ItemType == TItemType.Repeat || vItemCopy.Group.IsSubDescr)
                _Items.Insert(ItemIndex + 1, vItemCopy);
            else
                _Items.Add(vItemCopy);
            EditingItem = vItemCopy;
            SelectedItem = vItemCopy;
        }

        /// <summary>
        /// Moves the item one step up and treats blocks as units. Its dependents (its repeats if it
        /// is a reference, its sub descriptions if it is a sum description) travel with it, and a
        /// block directly above it is jumped over as a whole. i counts how many positions the item
        /// moves up.
        /// </summary>
        public void ItemUp(int Index) {
            if(Index < 1)
                return;
            TItem vItem = _Items[Index] as TItem;
            EditingItem = vItem;
            _SelectedItem = vItem;
            // Dependents are removed before the index is looked up again, because removing repeats
            // that stand above the item shifts it.
            ArrayList vSubItems = handleSubItemsAtUpDown(vItem);
            int vItemIndex = GetIndexOfItem(vItem);
            _Items.RemoveAt(vItemIndex);
            int i = 0;
            if(vItemIndex > 0) {
                i++;
                TItem vPredItem = _Items[vItemIndex - 1] as TItem;
                bool vRepeatHandled = false;
                // When the predecessor is a repeat of another reference, the loop walks back over
                // that reference's repeats to the reference itself. For [A, R, P1, P2] with X
                // after them at 4, i grows from 1 over P1 and R to 3, and X is inserted at 1,
                // giving [A, X, R, P1, P2]. A foreign item met during the walk resets i to a plain
                // one-step swap.
                if(vPredItem.ItemType == TItemType.Repeat)
                    if(vItem.ItemType != TItemType.Repeat || vPredItem.ReferenceItem != vItem.ReferenceItem) {
                        vRepeatHandled = true;
                        for(int j = vItemIndex - 2; j >= 0; j--) {
                            TItem vTestItem = GetItem(j);
                            if(vTestItem.ItemType == TItemType.Repeat && vTestItem.ReferenceItem == vPredItem.ReferenceItem) { i++; continue; }
                            if(vTestItem.ItemType == TItemType.Reference && vTestItem == vPredItem.ReferenceItem) { i++; break; }
                            i = 1; break;
                        }
                    }
                // Applies the same jump over a run of sub descriptions and their sum description;
                // a sub description being moved only swaps with its neighbour.
                if(!vRepeatHandled && vPredItem.Group.IsSubDescr && !vItem.Group.IsSubDescr)
                    for(int j = vItemIndex - 2; j >= 0; j--) {
                        TItem vTestItem = GetItem(j);
                        if(vTestItem.Group.IsSubDescr) { i++; continue; }
                        if(vTestItem.Group.IsSumDescr) { i++; break; }
                        i = 1; break;
                    }
            }
            int vInsertIndex = vItemIndex - i;
            _Items.Insert(vInsertIndex, vItem);
            // Dependents go back directly after the item in the order collected, so a reference's
            // repeats end up as one run behind it even if they were scattered before.
            foreach(TItem vSubItem in vSubItems) {
                vInsertIndex++;
                _Items.Insert(vInsertIndex, vSubItem);
            }
        }

        /// <summary>
        /// Mirrors ItemUp. The item and its dependents move below the next item, or below the whole
        /// block when the next item is a reference with its repeats or a sum description with its
        /// sub descriptions. The last item does not move.
        /// </summary>
        public void ItemDown(int Index) {
            if(Index >= _Items.Count - 1)
                return;

            TItem vItem = _Items[Index] as TItem;
            EditingItem = vItem;
            _SelectedItem = vItem;
            ArrayList vSubItems = handleSubItemsAtUpDown(vItem);
            int vItemIndex = GetIndexOfItem(vItem);
            _Items.RemoveAt(vItemIndex);
            int i = 0;
            // Once its dependents and the item itself are removed, the item may now be at the end;
            // i then stays 0 and it is put back where it was.
            if(vItemIndex < Count) {
                i++;
                TItem vSuccItem = _Items[vItemIndex] as TItem;
                bool vReferenceHandled = false;
                // For [X, R, P1, P2, A], removing X leaves R at 0; i counts R, P1 and P2 up to 3,
                // and X is inserted at 3, giving [R, P1, P2, X, A].
                if(vSuccItem.ItemType == TItemType.Reference)
                    if(vItem.ItemType != TItemType.Repeat || vItem.ReferenceItem != vSuccItem) {
                        vReferenceHandled = true;
                        for(int j = vItemIndex + 1; j < Count; j++) {
                            TItem vTestItem = GetItem(j);
                            if(vTestItem.ItemType != TItemType.Repeat || vTestItem.ReferenceItem != vSuccItem)
                                break;
                            i++;
                        }
                    }
                // Skips the sum description's following sub descriptions, unless the moving item
                // is itself a sub description.
                if(!vReferenceHandled && vSuccItem.Group.IsSumDescr && !vItem.Group.IsSubDescr)
                    for(int j = vItemIndex + 1; j < Count; j++) {
                        TItem vTestItem = GetItem(j);
                        if(!vTestItem.Group.IsSubDescr)
                            break;
                        i++;
                    }
            }
            int vInsertIndex = vItemIndex + i;
            _Items.Insert(vInsertIndex, vItem);
            foreach(TItem vSubItem in vSubItems) {
                vInsertIndex++;
                _Items.Insert(vInsertIndex, vSubItem);
            }
        }

        /// <summary>
        /// Collects and removes from _Items the items that must move with aItem: every repeat
        /// pointing to it, wherever it stands, when aItem is a reference, and the unbroken run of
        /// sub descriptions right after it when aItem is a sum description. The caller reinserts
        /// them after aItem.
        /// </summary>
        private ArrayList handleSubItemsAtUpDown(TItem aItem) {
            ArrayList vSubItems = new ArrayList();
            if(aItem.ItemType == TItemType.Reference)
                foreach(TItem vRepItem in _Items)
                    if(vRepItem.ItemType == TItemType.Repeat && vRepItem.ReferenceItem == aItem)
                        vSubItems.Add(vRepItem);
            if(aItem.Group.IsSumDescr) {
                for(int i = GetIndexOfItem(aItem) + 1; i < Count; i++) {
                    TItem vSubItem = GetItem(i);
                    if(!vSubItem.Group.IsSubDescr)
                        break;
                    vSubItems.Add(vSubItem);
                }
            }
            foreach(TItem vItem in vSubItems)
                _Items.Remove(vItem);
            return vSubItems;
        }

        /// <summary>
        /// Counts the items that get a main position number (no remarks, and no sub descriptions
        /// while SumSub is on) and returns one '0' per digit of that count. With 123 such items the
        /// format is "000", so position 7 prints as "007"; an empty list still gives "0".
        /// </summary>
        public string GetRNoFormat() {
            string vFormat;
            int vCount = 0;

            foreach(TItem vItem in _Items) {
                if(!vItem.Group.IsRemark)
                    if(!_SumSub || !vItem.Group.IsSubDescr)
                        vCount++;
            }
            int vDigits = vCount.ToString().Length;
            vFormat = "0";
            while(vFormat.Length < vDigits)
                vFormat += "0";
            return vFormat;
        }

        /// <summary>
        /// Tries "ID" followed by _NextFreeID as six digits, moving the counter past every key
        /// already in _UsedIDs. The counter is not advanced after the chosen ID is used; the next
        /// call skips that ID because it is now a key.
        /// </summary>
        private void AssignFreeID(TItem aItem) {
            if(aItem.ID != null)
                return;
            string vID = null;
            do {
                vID = "ID" + _NextFreeID.ToString("000000");
                if(_UsedIDs.IndexOfKey(vID) < 0)
                    break;
                _NextFreeID++;
            } while(true);
            aItem.ID = vID;
            _UsedIDs.Add(vID, aItem);
        }

        /// <summary>
        /// Gives an ID to every item lacking one, except sub descriptions while SumSub is on, then
        /// rewrites every RNoPart.
        /// </summary>
        public void SetNewIDs() {
            foreach(TItem vItem in _Items) {
                if(vItem.ID == null)
                    if(!_SumSub || !vItem.Group.IsSubDescr)
                        AssignFreeID(vItem);
            }
            _RNoFormat = GetRNoFormat();
            // vSubPosNo is -1 outside a sum description block and counts sub descriptions from 1
            // inside one. With SumSub on, [S, a, b, N] gives S "1", a "1", b "2" and N "2", and a
            // sub description with no sum description before it gets "-1". Remarks get null and
            // leave both counters unchanged.
            int vPosNo = 0;
            int vSubPosNo = -1;
            foreach(TItem vItem in _Items) {
                if(vItem.Group.IsRemark) {
                    vItem.RNoPart = null;
                } else if(_SumSub && vItem.Group.IsSubDescr) {
                    if(vSubPosNo >= 0)
                        vSubPosNo++;
                    vItem.RNoPart = vSubPosNo.ToString();
                } else {
                    vPosNo++;
                    vItem.RNoPart = vPosNo.ToString(_RNoFormat);
                    if(vItem.Group.IsSumDescr)
                        vSubPosNo = 0;
                    else
                        vSubPosNo = -1;
                }
            }
        }
        /// <summary>
        /// Rebuilds every item's status list. The repeat check can also change selections in a
        /// repeat's group and set EditingItem, so this pass is not read-only.
        /// </summary>
        public void CheckItems() {
            for(int i = 0; i < Count; i++) {
                TItem vItem = GetItem(i);
                CheckItem(vItem);
            }
        }

        /// <summary>
        /// The sum and sub description checks run only while SumSub is on; the reference and repeat
        /// checks run whatever RefRep is.
        /// </summary>
        private void CheckItem(TItem aItem) {
            aItem.StatusList.Clear();
            if(_SumSub) {
                if(aItem.Group.IsSumDescr)
                    CheckItemSum(aItem);
                if(aItem.Group.IsSubDescr)
                    CheckItemSub(aItem);
            }
            switch(aItem.ItemType) {
                case TItemType.Reference: CheckItemReference(aItem); break;
                case TItemType.Repeat: CheckItemRepeat(aItem); break;
            }
        }

        /// <summary>
        /// Flags a sum description that is not directly followed by a sub description, including
        /// one at the end of the list.
        /// </summary>
        private void CheckItemSum(TItem aItem) {
            bool vIsFollowedBySub = false;
            int vIndex = GetIndexOfItem(aItem);
            if(vIndex + 1 < Count) {
                TItem vFollowingItem = GetItem(vIndex + 1);
                if(vFollowingItem.Group.IsSubDescr)
                    vIsFollowedBySub = true;
            }
            if(!vIsFollowedBySub)
                aItem.AddStatus(TStatus.NewStatusSumDescrWithoutSubDescr());
        }

        /// <summary>
        /// Walks back over sub descriptions; the item passes only when that run starts right after
        /// a sum description.
        /// </summary>
        private void CheckItemSub(TItem aItem) {
            bool vHasSumDescr = false;
            for(int i = GetIndexOfItem(aItem) - 1; i >= 0; i--) {
                TItem vPrecedingItem = GetItem(i);
                if(vPrecedingItem.Group.IsSumDescr) {
                    vHasSumDescr = true;
                    break;
                }
                if(!vPrecedingItem.Group.IsSubDescr)
                    break;
            }
            if(!vHasSumDescr)
                aItem.AddStatus(TStatus.NewStatusSubDescrWithoutSumDescr());
        }

        /// <summary>
        /// Converting a reference first turns each of its repeats into a normal item through this
        /// same method, so no repeat is left pointing at a non-reference. Each converted item
        /// becomes EditingItem and SelectedItem in turn, and the item passed in ends up in both
        /// because it is set last.
        /// </summary>
        public void ConvertToNormal(TItem aItem) {
            if(aItem.ItemType == TItemType.Reference)
                foreach(TItem vRepItem in _Items)
                    if(vRepItem.ItemType == TItemType.Repeat && vRepItem.ReferenceItem == aItem)
                        ConvertToNormal(vRepItem);
            if(aItem.ItemType == TItemType.Repeat)
                aItem.ReferenceItem = null;
            aItem.ItemType = TItemType.Normal;
            EditingItem = aItem;
            SelectedItem = aItem;
        }

        /// <summary>
        /// Any other type is first reset to normal, which releases its repeats or its link to a
        /// reference.
        /// </summary>
        public void ConvertToReference(TItem aItem) {
            if(aItem.ItemType != TItemType.Normal)
                ConvertToNormal(aItem);
            aItem.ItemType = TItemType.Reference;
            EditingItem = aItem;
            SelectedItem = aItem;
        }

        /// <summary>
        /// Scans the whole list for repeats of aItem. One standing before aItem marks a bad order,
        /// and none at all marks a reference without repeats; both statuses can be added.
        /// </summary>
        private void CheckItemReference(TItem aItem) {
            int vIndex = GetIndexOfItem(aItem);
            bool vOrderIsOK = true;
            bool vHasRepItem = false;
            for(int i = 0; i < Count; i++) {
                TItem vItem = GetItem(i);
                if(vItem.ItemType == TItemType.Repeat && vItem.ReferenceItem == aItem) {
                    vHasRepItem = true;
                    if(vIndex > i) {
                        vOrderIsOK = false;
                    }
                }
            }
            if(!vOrderIsOK)
                aItem.AddStatus(TStatus.NewStatusRefRepBadOrder());
            if(!vHasRepItem)
                aItem.AddStatus(TStatus.NewStatusRefItemWithoutRepItems());
        }

        private void CheckItemRepeat(TItem aItem) {
            if(aItem.ReferenceItem != null) {
                CheckRepeat(aItem);
            } else {
                aItem.AddStatus(TStatus.NewStatusRepItemWithoutRefItem());
            }
        }

        /// <summary>
        /// Checks that a repeat matches its reference and differs from it in at least one visible
        /// property. Catalog, group type and group ID are compared first, and the first mismatch
        /// adds one status and ends the check. Properties are then paired by position, so both
        /// property lists are expected to have the same length.
        /// </summary>
        private void CheckRepeat(TItem aItem) {
            TItem vRefItem = aItem.ReferenceItem;
            if(aItem.Group.CatalogName != vRefItem.Group.CatalogName) {
                aItem.AddStatus(TStatus.NewStatusWrongCatalog());
                return;
            }
            if(aItem.Group.GroupType != vRefItem.Group.GroupType) {
                aItem.AddStatus(TStatus.NewStatusWrongGroupType());
                return;
            }
            if(aItem.Group.ID != vRefItem.Group.ID) {
                aItem.AddStatus(TStatus.NewStatusWrongGroupID());
                return;
            }
            bool vNoError = true;
            bool vIdentic = true;
            for(int i = 0; i < aItem.Group.PropertyList.Length; i++) {
                TProperty vProp = aItem.Group.PropertyList[i];
                TProperty vRefProp = vRefItem.Group.PropertyList[i];
                // Only properties visible in the reference's master data are compared, and a
                // selected but hidden property counts as not selected on either side.
                if(vRefProp.MDProperty.IsVisible) {
                    bool vRefIsSelected = vRefProp.IsSelected && !vRefProp.IsHidden;
                    bool vIsSelected = vProp.IsSelected && !vProp.IsHidden;
                    if(vRefIsSelected || vIsSelected) {
                        // When the reference has the property and the repeat can take it, the
                        // selection is copied into the repeat's group: the property itself for a
                        // text complement, otherwise the value with the same value ID if that
                        // value is selectable.
                        if(vRefIsSelected && aItem.Group.IsPropertySelectable(i)) {
                            if(vRefProp.MDProperty.IsTextComplement) {
                                aItem.Group.SelectMDProperty(i);
                            } else {
                                int vValueIndex = vRefProp.GetIndexOfMDPropertyValue(vRefProp.SelectedMDPropertyValue.ID);
                                if(aItem.Group.IsPropertyValueSelectable(i, vValueIndex)) {
                                    aItem.Group.SelectMDPropertyValue(i, vValueIndex);
                                    vIsSelected = vProp.IsSelected;
                                }
                            }
                        }
                        // A property selected in the reference but still not in the repeat is an
                        // error, and the loop moves on to the next property.
                        if(vRefIsSelected && !vIsSelected) {
                            aItem.AddStatus(TStatus.NewStatusRepItemMissingProperty(vRefProp));
                            vNoError = false;
                            continue;
                        }
                        // A text complement differs when only the repeat has it or when the long
                        // text bodies are unequal.
                        if(vRefProp.MDProperty.IsTextComplement) {
                            if(!vRefIsSelected & vIsSelected) {
                                vIdentic = false;
                            } else if(vProp.LongTextBody != vRefProp.LongTextBody) {
                                vIdentic = false;
                            }
                            continue;
                        }
                        // A numeric property compares the variables it points to; if either value
                        // is NaN, it does not count as a difference.
                        if(vProp.MDProperty.Type == TPropertyType.Numeric) {
                            TVariable vRefVar = vRefItem.Group.VariableList[vRefProp.MDProperty.VariableIndex];
                            TVariable vVar = aItem.Group.VariableList[vProp.MDProperty.VariableIndex];
                            if(!Double.IsNaN(vRefVar.Value) && !Double.IsNaN(vVar.Value)) {
                                if(vRefVar.Value != vVar.Value)
                                    vIdentic = false;
                            }
                            continue;
                        }
                        bool vTextOfRefIsNull = true;
                        bool vTextOfRepIsNull = true;
                        if(vRefIsSelected)
                            vTextOfRefIsNull = vRefProp.SelectedMDPropertyValue.LongText == null;
                        if(vIsSelected)
                            vTextOfRepIsNull = vProp.SelectedMDPropertyValue.LongText == null;
                        // For value properties: a value only the repeat has counts as a difference
                        // when it carries text, reference text with no repeat text is an error,
                        // and otherwise differing value IDs count as a difference, except for
                        // quantity unit properties.
                        if(!vRefIsSelected & vIsSelected) {
                            if(!vTextOfRepIsNull)
                                vIdentic = false;
                        } else if(!vTextOfRefIsNull & vTextOfRepIsNull) {
                            aItem.AddStatus(TStatus.NewStatusRepItemNullText(vRefProp));
                            vNoError = false;
                        } else if(vRefProp.PropertyValueID != vProp.PropertyValueID && vRefProp.MDProperty.Type != TPropertyType.QuantityUnitPropertyType) {
                            vIdentic = false;
                        }
                    }
                }
            }
            // A repeat with no error and no difference from its reference is also reported, and
            // this counts as an error.
            if(vNoError & vIdentic) {
                aItem.AddStatus(TStatus.NewStatusRepItemIdentic());
                vNoError = false;
            }
            // The faulty repeat becomes EditingItem, so after CheckItems it holds the last such
            // repeat in list order.
            if(!vNoError)
                EditingItem = aItem;
        }

        /// <summary>
        /// Swaps the editing item's group without any check.
        /// </summary>
        public void ReplaceEditingItemGroup(TGroup aNewGroup) {
            if(EditingItem == null)
                return;
            EditingItem.Group = aNewGroup;
        }

        /// <summary>
        /// Tests whether aNewGroup may replace the editing reference's group. The first failed rule
        /// is written into _EditingItemUserErrorText, which stays untouched when all rules pass.
        /// The rules are: same catalog, same group ID, every property selected in the old group
        /// also selected in the new one, and the new group is neither a sum nor a sub description.
        /// EditingItem must not be null.
        /// </summary>
        private void CheckReferenceReplace(TGroup aNewGroup) {
            TItem vItem = EditingItem;
            TGroup vGroup = vItem.Group;
            string vUserErrorText = "Geänderte Bezugsbeschreibung wurde nicht übernommen: ";
            if(vGroup.CatalogName != aNewGroup.CatalogName) {
                _EditingItemUserErrorText = vUserErrorText + "Es darf keine neue Position aus einem anderen" +
                    " Katalog gebildet werden.";
                return;
            }
            if(vGroup.ID != aNewGroup.ID) {
                _EditingItemUserErrorText = vUserErrorText + "Es darf keine neue Position aus einer" +
                    " anderen Gruppe gebildet werden.";
                return;
            }
            // Properties are compared by position, up to the old group's MDPropertyCount.
            int vNumberOfProperties = vGroup.MDPropertyCount;
            for(int i = 0; i < vNumberOfProperties; i++) {
                TProperty vProp = vGroup.PropertyList[i];
                TProperty vRefProp = aNewGroup.PropertyList[i];
                bool vIsSelected = vProp.IsSelected && !vProp.IsHidden;
                bool vRefIsSelected = vRefProp.IsSelected && !vRefProp.IsHidden;
                if(vIsSelected && !vRefIsSelected) {
                    _EditingItemUserErrorText = vUserErrorText + "Das Beschreibungsmerkmal '" + vProp.MDProperty.Caption +
                        "' der ursprünglichen Bezugsbeschreibung wurde nicht in der neu gebildeten" +
                        " Bezugsbeschreibung gefunden.";
                    return;
                }
            }
            if(aNewGroup.IsSumDescr) {
                _EditingItemUserErrorText = vUserErrorText + "Eine Bezugsbeschreibung darf keine" +
                    " Leitbeschreibung sein.";
                return;
            }
            if(aNewGroup.IsSubDescr) {
                _EditingItemUserErrorText = vUserErrorText + "Eine Bezugsbeschreibung darf keine" +
                    " Unterbeschreibung sein.";
                return;
            }
        }

        /// <summary>
        /// True when at least one item has IsFromGAEBIn set.
        /// </summary>
        public bool IsAnyItemFromGAEBIn() {
            IEnumerable<BELNORO.MasterData.Logic.TItem> vItemEnum = from item in _Items.Cast<TItem>() where item.IsFromGAEBIn select item;
            if(vItemEnum != null) {
                if(vItemEnum.Count() > 0) {
                    return true;
                }
            }
            return false;
        }

        public bool IsItemUpEnabled(TItem aItem) {
            //returns false, when aItem is the top item or aItem is immediately behind its ReferenceItem and RefRep
            int vItemOrdinal = GetIndexOfItem(aItem);
            if(vItemOrdinal <= 0)
                return false;
            // Only the reference and repeat rule is applied here; sum and sub description blocks
            // are not considered.
            if(RefRep)
                if(aItem.ItemType == TItemType.Repeat) {
                    TItem vPrecItem = GetItem(vItemOrdinal - 1);
                    if(vPrecItem == aItem.ReferenceItem)
                        return false;
                }
            return true;
        }

        public bool IsItemDownEnabled(TItem aItem) {
            //returns false, when aItem is the last item or
            //aItem is immediately in front of its RepetitionItem and RefRep
            int vItemOrdinal = GetIndexOfItem(aItem);
            if(vItemOrdinal == Count - 1)
                return false;

            // A sum description moves together with its sub descriptions, so it can go down only
            // if some item other than a sub description follows that run. With SumSub on, this
            // branch decides alone even when the item is also a reference.
            if(SumSub && aItem.Group.IsSumDescr) {
                for(int i = vItemOrdinal + 1; i < Count; i++) {
                    TItem vNextItem = GetItem(i);
                    if(!vNextItem.Group.IsSubDescr)
                        return true;
                }
                return false;
            }

            if(RefRep) {
                // A reference moves with its repeats, so it needs some other item after them.
                if(aItem.ItemType == TItemType.Reference) {
                    for(int i = vItemOrdinal + 1; i < Count; i++) {
                        TItem vNextItem = GetItem(i);
                        if(vNextItem.ItemType != TItemType.Repeat || vNextItem.ReferenceItem != aItem)
                            return true;
                    }
                    return false;
                }
                // A repeat may move within its run of sibling repeats. The last repeat of a run
                // that starts right after the reference may not leave it: for [R, P1, P2, X], P2
                // walks back over P1 to R and is refused. A run that is separated from its
                // reference does not block the move.
                if(aItem.ItemType == TItemType.Repeat) {
                    TItem vNextItem = GetItem(vItemOrdinal + 1);
                    if(vNextItem.ItemType == TItemType.Repeat && aItem.ReferenceItem == vNextItem.ReferenceItem)
                        return true;
                    for(int i = vItemOrdinal - 1; i >= 0; i--) {
                        TItem vItem = GetItem(i);
                        if(vItem == aItem.ReferenceItem)
                            return false;
                        if(vItem.ItemType != TItemType.Repeat || aItem.ReferenceItem != vItem.ReferenceItem)
                            break;
                    }
                }
            }
            return true;
        }
        #endregion

        #region private variables

        /// <summary>
        /// Items in display order; every method casts the entries to TItem.
        /// </summary>
        private ArrayList _Items = new ArrayList();
        /// <summary>
        /// Both flags start on. SumSub drives numbering, ID assignment, the sum and sub description
        /// checks and IsItemDownEnabled; RefRep is read only by the two enable tests.
        /// </summary>
        private bool _SumSub = true;
        private bool _RefRep = true;

        private string _EditingItemUserErrorText;
        private string _ErrorMessage;
        private string _ID;
        private string _Name;
        private string _NameProject;
        private string _ProjectLabel;
        private string _RNoFormat;
        /// <summary>
        /// Maps each ID in use to its item; a null value marks a reserved ID, either the list's own
        /// or a deleted item's.
        /// </summary>
        private System.Collections.SortedList _UsedIDs = new System.Collections.SortedList();
        private TItem _EditingItem;
        private TItem _SelectedItem;
        private BELNORO.MasterData.Types.TMDProductInfo _ProductInfo;
        private string _Caption;
        /// <summary>
        /// The lowest number AssignFreeID tries next; only Clear moves it back, to 1.
        /// </summary>
        private int _NextFreeID;
        /// <summary>
        /// Null when no placeholders from InsertEmptySumDescrAt are present.
        /// </summary>
        private ArrayList _EmptySumDescr;

        #endregion
    }
}
