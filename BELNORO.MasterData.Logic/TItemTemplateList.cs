/*
 * Keeps a favourites library of item templates built from catalog groups, indexed three ways: by
 * group info, by descriptor name and in the order templates were added. TItemTemplateList's add,
 * rename and remove methods keep these indexes in step, so each template listed under a descriptor
 * also carries that descriptor in its own DescriptorList. On this state it runs phrase searches,
 * builds navigation groupings for the tree type chosen at construction, and strips special entries
 * while recording them for an HTML error report. The same namespace also holds two caption- and
 * number-based comparers, an abstract long-text source and a price breakdown that adds a fixed
 * subcontractor share.
 */
namespace BELNORO.MasterData.Logic
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Weltetro.Localisation.PriceCalculation;
    using BELNORO.MasterData.Types;

    #region TItemTemplateList
    /// <summary>
    /// Holds one favourites library; its indexes share TItemTemplate instances, so a template
    /// removed from one index must be removed from all through RemoveItemTemplate.
    /// </summary>
    [Serializable]
    public class TItemTemplateList
    {
        /// <summary>
        /// Collects the entries dropped by RemoveAllSumSubTemplates and
        /// RemoveAllIsRefPerfNoTemplates; GetImportErrorAsHTML reads it, and DeleteTemplatelist
        /// swaps in a new instance rather than clearing it.
        /// </summary>
        private TItemTemplateListErrorList _ErrorList = new TItemTemplateListErrorList();
        private TItemTemplate _EditingTemplate;
        private string _Name;
        #region Templates
        /// <summary>
        /// Templates grouped per catalog group, ordered by the default comparer of TMDGroupInfo; a
        /// key is removed again once its list becomes empty.
        /// </summary>
        private SortedList<TMDGroupInfo, List<TItemTemplate>> _ItemTemplates = new SortedList<TMDGroupInfo, List<TItemTemplate>>();
        /// <summary>
        /// Maps each descriptor name, ignoring case in the current culture, to every template that
        /// carries it; an entry may hold an empty list, which the search and listing methods filter
        /// out.
        /// </summary>
        private SortedList<string, List<TItemTemplate>> _DescriptorList = new SortedList<string, List<TItemTemplate>>(StringComparer.CurrentCultureIgnoreCase);
        /// <summary>
        /// First-letter buckets of descriptor names; MakeCategoryList replaces the whole instance
        /// on each call.
        /// </summary>
        private SortedList<string, List<string>> _CategoryList = new SortedList<string, List<string>>();
        /// <summary>
        /// Templates in the order AddTemplate received them; the bulk removal methods walk this
        /// list.
        /// </summary>
        private List<TItemTemplate> _ItemTemplatesInImportOrder = new List<TItemTemplate>();
        #endregion Templates

        /// <summary>
        /// A null tree type falls back to the LB tree, so MakeNavigationTree always has a type to
        /// switch on.
        /// </summary>
        public TItemTemplateList(string defaultTreeType)
        {
            if (defaultTreeType == null)
                this.TreeType = TFavTreeType.LBTree;
            else
                this.TreeType = defaultTreeType;
       }
       #region Properties

       public string TreeType { get; set; }

       public string Name
       {
           get { return this._Name; }
           set { this._Name = value; }
       }
       public List<TItemTemplate> ItemTemplatesInImportOrder
       {
           get { return this._ItemTemplatesInImportOrder; }
       }
	   public SortedList<TMDGroupInfo, List<TItemTemplate>> ItemTemplates
       {
           get { return this._ItemTemplates; }
       }

       public SortedList<string, List<TItemTemplate>> DescriptorList
       {
           get { return this._DescriptorList; }
       }
       public SortedList<string, List<string>> CategoryList
       {
           get { return this._CategoryList; }
       }
       public TItemTemplateListErrorList ErrorList
       {
           get { return this._ErrorList; }
       }
       /// <summary>
       /// Resets the library to empty but keeps TreeType; the group, descriptor and category
       /// collections are cleared in place, so references obtained earlier stay live, while
       /// ErrorList returns a new object afterwards.
       /// </summary>
       public void DeleteTemplatelist()
       {
           this._Name = null;
           this._EditingTemplate = null;
           this._ItemTemplates.Clear();
           this._DescriptorList.Clear();
           this._CategoryList.Clear();
           this._ErrorList = new TItemTemplateListErrorList();
           this._ItemTemplatesInImportOrder.Clear();
       }
       #endregion Properties

       public TItemTemplate EdittingTemplate
       {
           get
           {
               return this._EditingTemplate;
           }
           set
           {
               this._EditingTemplate = value;
           }
       }
       
       /// <summary>
       /// Registers a descriptor name with no templates; returns false when the name already exists
       /// under the case-insensitive comparison, so "Tür" and "TÜR" count as the same name.
       /// </summary>
       public bool AddDescriptor(string aDescriptor)
       {
           if (!this._DescriptorList.ContainsKey(aDescriptor))
           {
               List<TItemTemplate> tmpTemplateList = new List<TItemTemplate>();
               this._DescriptorList.Add(aDescriptor, tmpTemplateList);
               return true;
           }
           return false;
       }
       /// <summary>
       /// Detaches the descriptor from every template listed under it before dropping the key, so
       /// no template keeps a name the library no longer indexes; returns false when the name was
       /// unknown.
       /// </summary>
       public bool RemoveDescriptor(string aDescriptor)
       {
           List<TItemTemplate> tmpTemplateList;
           if (this._DescriptorList.TryGetValue(aDescriptor, out tmpTemplateList))
           {
               foreach (TItemTemplate itTemplate in tmpTemplateList)
               {
                   itTemplate.DescriptorList.Remove(aDescriptor);
               }
           }
           return this._DescriptorList.Remove(aDescriptor);
       }
       /// <summary>
       /// Renaming needs the old name to exist, otherwise the indexer throws; a new name that
       /// already exists, including one differing only in case, makes it return false and change
       /// nothing.
       /// </summary>
       public bool ChangeDescriptorName(string aOldNameDescriptor, string aNewNameDescriptor)
       {
           if (this.AddDescriptor(aNewNameDescriptor))
           {
               // The new key takes over the old template list itself, so the same list instance is
               // then found under both names until RemoveDescriptor drops the old key.
               this._DescriptorList[aNewNameDescriptor] = this._DescriptorList[aOldNameDescriptor];
               foreach (TItemTemplate tmpTemplate in this._DescriptorList[aNewNameDescriptor])
               {
                   tmpTemplate.AddDescriptor(null, aNewNameDescriptor);
               }
               // Must run after the templates got the new name: it strips the old name from each
               // template in the now-shared list and then removes the old key.
               this.RemoveDescriptor(aOldNameDescriptor);
               return true;
           }
           return false;
       }
       /// <summary>
       /// Adds a ready-made template under the given group; the descriptor index is updated only
       /// when AddTemplate accepted it as new, so a duplicate returns false without being listed
       /// under its descriptors.
       /// </summary>
       public bool AddTemplateItem(TMDGroupInfo aMDGroupInfo, TItemTemplate aItemTemplate, int aVersionMonth, int aVersionYear)
       {
           aItemTemplate.VersionMonth = aVersionMonth;
           aItemTemplate.VersionYear = aVersionYear;
           if (this.AddTemplate(aMDGroupInfo, aItemTemplate))
           {
               this.UpdateDescriptorList(aItemTemplate);
               return true;
           }
           return false;
       }
       /// <summary>
       /// Erzeugt aus einer TGroup einen Favoriteneintrag vom Typ TItemTemplate.
       /// </summary>
       /// <returns>Templateidentifier des Favoriteneintrags</returns>
       public string AddTemplateItem(TGroup aGroup, int aVersionMonth, int aVersionYear)
       {
           // Sum and sub description groups are never turned into favourites; the caller gets
           // null, the same value that signals a duplicate.
           if (aGroup.IsSumDescr || aGroup.IsSubDescr)
               return null;

           TMDGroupInfo tmpMDGroupInfo = new TMDGroupInfo(aGroup.CatalogName, aGroup.GroupType, aGroup.ID);
           TItemTemplate itTemplate = new TItemTemplate(tmpMDGroupInfo);
           itTemplate.ShortText = aGroup.GetShortText();
           itTemplate.VersionMonth = aVersionMonth;
           itTemplate.VersionYear = aVersionYear;
           itTemplate.IsComplete = aGroup.IsComplete;
           itTemplate.IsValid = aGroup.IsValid;
           // For BTG groups the long text is composed from the selected properties; all other
           // groups copy their structured long text instead.
           if (aGroup.GroupType == TGroupType.BTG)
           {
               TProperty[] tmpProperty = aGroup.GetSelectedPropertyList(new TPropertySortView());
               if (tmpProperty != null && tmpProperty.Length != 0)
               {
                   foreach (TProperty prop in tmpProperty)
                   {
                       // The null-conditional leaves the value null when no property value is
                       // selected; string concatenation then writes it as empty, giving e.g.
                       // "Farbe: ; ".
                       string tmpValue = prop.SelectedMDPropertyValue?.ShortTextScreen;
                       // For numeric property types the variable addressed by VariableIndex
                       // supplies the text instead, e.g. caption "Länge" and value 2.5 append
                       // "Länge: 2.5; ".
                       if (TPropertyType.IsNumeric(prop.MDProperty.Type))
                       {
                           int tmpIndex = prop.MDProperty.VariableIndex;
                           TVariable tmpVariable = aGroup.VariableList[tmpIndex];
                           if (tmpVariable != null)
                           {
                               tmpValue = tmpVariable.Value.ToString();
                           }
                       }
                       itTemplate.BauteilLangtext += prop.MDProperty.Caption + ": " + tmpValue + "; ";
                   }
               }
           }
           else
           {
               itTemplate.LongTextList = new TLongTextList(aGroup);
           }
           itTemplate.WorkCategoryShortText = aGroup.WorkCategoryShortText;
           itTemplate.WorkCategoryLongText = aGroup.WorkCategoryLongText;
           itTemplate.ShortTextPropertyInfos = aGroup.ShortTextPropertyInfos;
           itTemplate.LVName = aGroup.WorkCategoryLongText;

           // Run after the work-category fields are set, because SetalPath receives the same group
           // these fields came from.
           itTemplate.SetalPath(aGroup);

           // DescriptorList
           TMDDescriptorInfo[] descriptorInfos = aGroup.GetUsedDescriptors();
           // Each caption is stored once with a placeholder value of 0; repeated captions from the
           // group are skipped so Add does not throw on a duplicate key.
           foreach (TMDDescriptorInfo tmpDescriptor in descriptorInfos)
           {
               if (!itTemplate.DescriptorList.ContainsKey(tmpDescriptor.Caption))
               {
                   itTemplate.DescriptorList.Add(tmpDescriptor.Caption, (byte)0);
               }
           }

           // DIN276 Caption
           for (int i=0; i<aGroup.MDDIN276Count; i++)
           {
               TMDDIN276 tmpDIN276 = aGroup.GetMDDIN276(i);
              // Only DIN 276 entries scored at least 100 and of type "2006" are used; when several
              // qualify, the last one in index order wins, e.g. number 330 with caption
              // "Außenwände" gives "330 Außenwände".
              if (aGroup.GetDIN276Score(i) >= 100)
               {
                   if (tmpDIN276.Type.Equals("2006"))
                   {
                       itTemplate.DIN276_2006_Caption = tmpDIN276.Number.ToString() + " " + tmpDIN276.Caption;
                   }
               }
           }

           // Template Key aus allen Propertyinformationen bilden.
           TProperty[] tmpProperties = aGroup.GetSelectedPropertyList(null);
           // Builds the template's key from every selected property; GetTemplateIdentifier builds
           // a template from the same group data and finds the stored one through equality.
           foreach (TProperty tmpProperty in tmpProperties)
           {
               TPropertyValueInfo tmpTemplateKey = new TPropertyValueInfo(tmpProperty.PropertyID, tmpProperty.PropertyIndex);
               tmpTemplateKey.IsTextComplement = tmpProperty.MDProperty.IsTextComplement;
               // Only the exact Numeric type stores a number here, and a NaN variable value leaves
               // NumericValue unset.
               if (tmpProperty.MDProperty.Type == TPropertyType.Numeric)
               {
                   int tmpIndex = tmpProperty.MDProperty.VariableIndex;
                   TVariable tmpVariable = aGroup.VariableList[tmpIndex];
                   if (!Double.IsNaN(tmpVariable.Value))
                   {
                       tmpTemplateKey.NumericValue = tmpVariable.Value;
                   }
               }
               // Text-complement properties are identified by their long text body, all others by
               // the selected value ID.
               if (tmpProperty.MDProperty.IsTextComplement)
               {
                   tmpTemplateKey.LongTextBody = tmpProperty.LongTextBody;
               }
               else
               {
                   tmpTemplateKey.ValueID = tmpProperty.PropertyValueID;
               }
               // Eigenschaft ist zur Kurztextbildung notwendig
               if (aGroup.ShortTextPropertyInfos == null || aGroup.ShortTextPropertyInfos.BinarySearch(new TPropertyInfo(tmpProperty.PropertyID, tmpProperty.PropertyIndex)) >= 0)
               {
                   tmpTemplateKey.IsShortTextPart = true;
               }
               itTemplate.AddKey(tmpTemplateKey);
           }
           // A template equal to one already stored under the same group info is rejected, and
           // null is returned instead of an identifier.
           if (!this.AddTemplate(itTemplate.MDGroupInfo, itTemplate))
           {
               return null;
           }
           this.UpdateDescriptorList(itTemplate);
           return itTemplate.TemplateIdentifier.ToString();
       }
       /// <summary>
       /// Builds a throwaway template with the key this group would produce and returns the
       /// identifier of the stored template equal to it, or null; the throwaway itself is never
       /// added.
       /// </summary>
       public string GetTemplateIdentifier(TGroup aGroup, int aVersionMonth, int aVersionYear)
       {
           TMDGroupInfo tmpMDGroupInfo = new TMDGroupInfo(aGroup.CatalogName, aGroup.GroupType, aGroup.ID);
           TItemTemplate itTemplate = new TItemTemplate(tmpMDGroupInfo);

           // Template Key aus allen Propertyinformationen bilden.
           TProperty[] tmpProperties = aGroup.GetSelectedPropertyList(null);
           foreach (TProperty tmpProperty in tmpProperties)
           {
               TPropertyValueInfo tmpTemplateKey = new TPropertyValueInfo(tmpProperty.PropertyID, tmpProperty.PropertyIndex);
               tmpTemplateKey.IsTextComplement = tmpProperty.MDProperty.IsTextComplement;
               if (tmpProperty.MDProperty.IsTextComplement)
               {
                   tmpTemplateKey.LongTextBody = tmpProperty.LongTextBody;
               }
               else
               {
                   tmpTemplateKey.ValueID = tmpProperty.PropertyValueID;
               }
               // Eigenschaft ist zur Kurztextbildung notwendig
               if (aGroup.ShortTextPropertyInfos == null || aGroup.ShortTextPropertyInfos.BinarySearch(new TPropertyInfo(tmpProperty.PropertyID, tmpProperty.PropertyIndex)) >= 0)
               {
                   tmpTemplateKey.IsShortTextPart = true;
               }
               // Unlike AddTemplateItem, any type accepted by TPropertyType.IsNumeric contributes
               // its variable value here.
               if (TPropertyType.IsNumeric(tmpProperty.MDProperty.Type))
               {
                   int tmpIndex = tmpProperty.MDProperty.VariableIndex;
                   TVariable tmpVariable = aGroup.VariableList[tmpIndex];
                   if (!Double.IsNaN(tmpVariable.Value))
                   {
                       tmpTemplateKey.NumericValue = tmpVariable.Value;
                   }
               }
                 
               itTemplate.AddKey(tmpTemplateKey);
           }

           if (this._ItemTemplates.ContainsKey(tmpMDGroupInfo))
           {
               // Contains only reports a match by equality, so the loop below finds the stored
               // instance, whose identifier differs from the throwaway's newly constructed one.
               if (this._ItemTemplates[tmpMDGroupInfo].Contains(itTemplate))
               {
                   foreach (TItemTemplate itt in this._ItemTemplates[tmpMDGroupInfo])
                   {
                       if (itt.Equals(itTemplate))
                       {
                           Guid templateID = itt.TemplateIdentifier;
                           return templateID.ToString();
                       }
                   }
               }
           }
           return null;
       }

       /// <summary>
       /// Appends the template to the list of each of its descriptors, creating missing entries; it
       /// does not check for the template already being listed, so callers invoke it only after
       /// AddTemplate accepted the template.
       /// </summary>
       private void UpdateDescriptorList(TItemTemplate itTemplate)
       {
           List<TItemTemplate> tmpList = null;
           foreach (string descriptor in itTemplate.DescriptorList.Keys)
           {
               if (this._DescriptorList.ContainsKey(descriptor))
               {
                   tmpList = this._DescriptorList[descriptor];
               }
               else
               {
                   tmpList = new List<TItemTemplate>();
                   this._DescriptorList.Add(descriptor, tmpList);
               }
               tmpList.Add(itTemplate);
           }
       }
      /// <summary>
      /// Returns true only when no equal template (by List.Contains, hence Equals) already sits
      /// under this group info; a new group key is created first, even when the template then turns
      /// out to be a duplicate.
      /// </summary>
      private bool AddTemplate(TMDGroupInfo mdGroupInfo, TItemTemplate itTemplate)
       {
           this._ItemTemplatesInImportOrder.Add(itTemplate);
           List<TItemTemplate> tmpTemplateList = null;
           if (this._ItemTemplates.ContainsKey(mdGroupInfo))
           {
               tmpTemplateList = this._ItemTemplates[mdGroupInfo];
           }
           else
           {
               tmpTemplateList = new List<TItemTemplate>();
               this.ItemTemplates.Add(mdGroupInfo, tmpTemplateList);
           }

           if (!tmpTemplateList.Contains(itTemplate))
           {
               tmpTemplateList.Add(itTemplate);
               return true;
           }
           return false;
       }
       
       /// <summary>
       /// Searches in three passes and returns results in that order: templates under matching
       /// descriptor names, then short text matches, then long text matches; null or empty search
       /// text returns null rather than an empty list.
       /// </summary>
       public List<TItemTemplate> FindAllItemTemplatesWithSearchPhrase(string aSearchText)
       {
           if (aSearchText == null || aSearchText == string.Empty)
               return null;

           List<TItemTemplate> foundTemplates = new List<TItemTemplate>();
           SortedList<string, List<TItemTemplate>> findUsedDescriptors = null;
           // Works on a copy of the group index; only the outer list is new, the template lists
           // inside are the stored ones and are only read.
           SortedList<TMDGroupInfo, List<TItemTemplate>> tmpItemTemplates = new SortedList<TMDGroupInfo, List<TItemTemplate>>(this.ItemTemplates);
           List<TItemTemplate> itemTemplates = new List<TItemTemplate>();
           // Alle ItemTemplates in eine Liste schreiben.
           foreach (List<TItemTemplate> tmpTList in tmpItemTemplates.Values)
           {
               foreach (TItemTemplate tmpTemplate in tmpTList)
               {
                   itemTemplates.Add(tmpTemplate);
               }
           }

           findUsedDescriptors = this.FindUsedDescriptors(aSearchText);
           foreach (List<TItemTemplate> tmpTemps in findUsedDescriptors.Values)
           {
               foreach (TItemTemplate template in tmpTemps)
               {
                   if (!foundTemplates.Contains(template))
                   {
                       foundTemplates.Add(template);
                   }
               }
           }

           // Templates already found by descriptor are taken out of the candidate pool so the text
           // passes neither test nor add them again.
           foreach (TItemTemplate template in foundTemplates)
           {
               itemTemplates.Remove(template);
           }
           this.FindShortTextWithSearchPhrase(ref itemTemplates, ref foundTemplates, aSearchText);
           this.FindLongTextWithSearchPhrase(ref itemTemplates, ref foundTemplates, aSearchText);
           return foundTemplates;
       }

       /// <summary>
       /// Moves each template whose short text contains the phrase, ignoring case through ToUpper,
       /// from the pool to the results, so the long text pass only sees the rest.
       /// </summary>
       private void FindShortTextWithSearchPhrase(ref List<TItemTemplate> aItemTemplates, ref List<TItemTemplate> aFoundTemplates, string aSearchText)
       {
           if (aItemTemplates == null || aFoundTemplates == null || aSearchText == null || aSearchText == string.Empty)
               return;

           // Iterates a copy because removing from the list being enumerated would throw
           // InvalidOperationException.
           List<TItemTemplate> itTemplateList = new List<TItemTemplate>(aItemTemplates);
           foreach (TItemTemplate tmpTemp in itTemplateList)
           {
               if (tmpTemp.ShortText.ToUpper().IndexOf(aSearchText.ToUpper()) > -1)
               {
                   if (!aFoundTemplates.Contains(tmpTemp))
                   {
                       aFoundTemplates.Add(tmpTemp);
                   }
                   aItemTemplates.Remove(tmpTemp);
               }
           }
       }

       /// <summary>
       /// Tests only TLongTextSpan atoms of each template's long text; a template is added once
       /// even if several spans match.
       /// </summary>
       private void FindLongTextWithSearchPhrase(ref List<TItemTemplate> aItemTemplates, ref List<TItemTemplate> aFoundTemplates, string aSearchText)
       {
           if (aItemTemplates == null || aFoundTemplates == null || aSearchText == null || aSearchText == string.Empty)
               return;

           List<TItemTemplate> itTemplateList = new List<TItemTemplate>(aItemTemplates);
           foreach (TItemTemplate tmpTemp in itTemplateList)
           {
               if (tmpTemp.LongTextList != null)
               {
                   List<TLongTextAtom> atomList = tmpTemp.LongTextList.GetAsAtomList();
                   foreach (TLongTextAtom tmpAtom in atomList)
                   {
                       if (tmpAtom is TLongTextSpan)
                       {
                           if (tmpAtom.XmlEntityContent.ToUpper().IndexOf(aSearchText.ToUpper()) > -1)
                           {
                               if (!aFoundTemplates.Contains(tmpTemp))
                               {
                                   aFoundTemplates.Add(tmpTemp);
                               }
                               
                           }
                       }
                   }
               }
               // Every examined template leaves the pool whether it matched or not, so the pool is
               // empty when this pass ends.
               aItemTemplates.Remove(tmpTemp);
           }
       }
       
       /// <summary>
       /// Returns each descriptor whose name contains the phrase, ignoring case, with its template
       /// list; the lists are the library's own instances, so changing them changes the index, and
       /// descriptors with no templates are left out.
       /// </summary>
       public SortedList<string, List<TItemTemplate>> FindUsedDescriptors(string aSearchText)
       {
           if (aSearchText == null || aSearchText == string.Empty)
               return null;
           SortedList<string, List<TItemTemplate>> descriptorlist = new SortedList<string, List<TItemTemplate>>();
           if (this._DescriptorList != null)
           {
               foreach (string descriptor in this._DescriptorList.Keys)
               {
                   if (descriptor.ToUpper().IndexOf(aSearchText.ToUpper()) > -1)
                   {
                       if (descriptorlist.ContainsKey(descriptor))
                       {
                           List<TItemTemplate> tmpList = descriptorlist[descriptor];
                           foreach (TItemTemplate tmpTemp in this._DescriptorList[descriptor])
                           {
                               if (!tmpList.Contains(tmpTemp))
                               {
                                   tmpList.Add(tmpTemp);
                               }
                           }
                       }
                       else
                       {
                           if (this._DescriptorList[descriptor] != null && this._DescriptorList[descriptor].Count > 0)
                           {
                               descriptorlist.Add(descriptor, this._DescriptorList[descriptor]);
                           }
                       }
                   }
               }
           }
           return descriptorlist;
       }

       /// <summary>
       /// Returns a copy of the descriptor index without empty or null entries; the copy is ordered
       /// by the default string comparer, not the case-insensitive one of the source, and its
       /// template lists are the stored instances.
       /// </summary>
       public SortedList<string, List<TItemTemplate>> GetListOfAllUsedDescriptors()
       {
           SortedList<string, List<TItemTemplate>> tmpDescriptorList = new SortedList<string, List<TItemTemplate>>(this._DescriptorList);
           foreach (string tmpStr in this._DescriptorList.Keys)
           {
               if (this._DescriptorList[tmpStr] == null || this._DescriptorList[tmpStr].Count < 1)
               {
                   tmpDescriptorList.Remove(tmpStr);
               }
           }
           return tmpDescriptorList;
       }

       /// <summary>
       /// Kategorien anhand des ersten Buchstabens bilden, Ziffern werden unter "0..9" zusammengefasst
       /// </summary>
       public void MakeCategoryList(SortedList<string, List<TItemTemplate>> aDescriptorlist)
       {
           if (aDescriptorlist == null)
               return;

           List<string> tmpCategory = null;
           // A new instance is created on each call, so a list obtained earlier through
           // CategoryList keeps the old buckets.
           this._CategoryList = new SortedList<string, List<string>>();

           foreach (string descriptor in aDescriptorlist.Keys)
           {
               string firstLetter = descriptor.Substring(0, 1).ToUpper().Replace('Ö', 'O').Replace('Ü', 'U').Replace('Ä', 'A');
               if (Char.IsNumber(firstLetter[0]))
                   firstLetter = "0..9";
               if (this._CategoryList.ContainsKey(firstLetter))
               {
                   tmpCategory = this._CategoryList[firstLetter];
               }
               else
               {
                   tmpCategory = new List<string>();
                   this._CategoryList.Add(firstLetter, tmpCategory);
               }
               tmpCategory.Add(descriptor);
           }
       }

       /// <summary>
       /// Groups templates by one navigation key per template for the LB and DIN276 trees;
       /// descriptor tree types are handed to GetDescriptorNavigationTree, and any other tree type
       /// yields an empty result because no key is set.
       /// </summary>
       public SortedList<string, List<TItemTemplate>> MakeNavigationTree(SortedList<Guid, List<string>> ownDescriptors)
       {
           if (this.TreeType == TFavTreeType.DescriptorTree || this.TreeType == TFavTreeType.BELNORODescriptorTree)
           {
               return this.GetDescriptorNavigationTree(ownDescriptors);
           }

           SortedList<string, List<TItemTemplate>> newLibrary = new SortedList<string, List<TItemTemplate>>();
           foreach (List<TItemTemplate> tmpListT in this.ItemTemplates.Values)
           {
               List<TItemTemplate> itList = null;
               foreach (TItemTemplate itTemp in tmpListT)
               {
                   string sortableValue = string.Empty;
                   switch (this.TreeType)
                   {
                       case TFavTreeType.LBTree:
                           // Two null texts still give the key " ", so such a template is listed
                           // under a single space rather than skipped.
                           sortableValue = itTemp.WorkCategoryShortText + " " + itTemp.WorkCategoryLongText;
                           break;
                       case TFavTreeType.DIN276Tree:
                           sortableValue = itTemp.DIN276_2006_Caption;
                           break;
                   }
                   // Templates without a DIN276 caption are left out of the DIN276 tree.
                   if (sortableValue != null && sortableValue != string.Empty)
                   {
                       if (newLibrary.ContainsKey(sortableValue))
                       {
                           itList = newLibrary[sortableValue];
                       }
                       else
                       {
                           itList = new List<TItemTemplate>();
                           newLibrary.Add(sortableValue, itList);
                       }
                       itList.Add(itTemp);
                   }
               }
           }
           return newLibrary;
       }

       /// <summary>
       /// A template appears only if ownDescriptors has an entry for its identifier, and then under
       /// each of its descriptors that this entry also names, so one template can show up under
       /// several keys.
       /// </summary>
       private SortedList<string, List<TItemTemplate>> GetDescriptorNavigationTree(SortedList<Guid, List<string>> ownDescriptors)
       {
           SortedList<string, List<TItemTemplate>> newLibrary = new SortedList<string, List<TItemTemplate>>();

           foreach (List<TItemTemplate> tmpListT in this.ItemTemplates.Values)
           {
               List<TItemTemplate> itList = null;
               foreach (TItemTemplate itTemp in tmpListT)
               {
                   int index = ownDescriptors.IndexOfKey(itTemp.TemplateIdentifier);
                   if (index >= 0)
                   {
                       List<string> dList = new List<string>(itTemp.DescriptorList.Keys);
                       List<string> caList = ownDescriptors[itTemp.TemplateIdentifier];

                       foreach (string tmpStr in dList)
                       {
                            // List.Contains compares strings exactly, so here, unlike in the
                            // library index, descriptor names differing in case do not match.
                            if (caList.Contains(tmpStr))
                           {
                               if (newLibrary.ContainsKey(tmpStr))
                               {
                                   itList = newLibrary[tmpStr];
                               }
                               else
                               {
                                   itList = new List<TItemTemplate>();
                                   newLibrary.Add(tmpStr, itList);
                               }
                               itList.Add(itTemp);
                           }
                       }
                   }
               }
           }
           return newLibrary;
       }

       /// <summary>
       /// Linear scan over all groups; returns the first template with this identifier or null when
       /// none has it.
       /// </summary>
       public TItemTemplate GetItemTemplateForGUID(Guid aGuid)
       {
           foreach (List<TItemTemplate> tmpList in this._ItemTemplates.Values)
           {
               foreach (TItemTemplate tmpTemp in tmpList)
               {
                   if (tmpTemp.TemplateIdentifier == aGuid)
                       return tmpTemp;
               }
           }
           return null;
       }

       /// <summary>
       /// Removes the template from all three indexes; returns false only for null and true
       /// otherwise, even when the template was not stored.
       /// </summary>
       public bool RemoveItemTemplate(TItemTemplate aItemTemplate)
       {
           TMDGroupInfo tmpMDGroupInfo = aItemTemplate?.MDGroupInfo;

           if (aItemTemplate == null)
               return false;

           List<string> deleteDescriptor = new List<string>();

           foreach (string descriptor in aItemTemplate.DescriptorList.Keys)
           {
               List<TItemTemplate> tmpList;
               if (!this._DescriptorList.TryGetValue(descriptor, out tmpList))
                   continue;
               // Other templates keep their place under the descriptor; an emptied descriptor
               // entry remains unless the condition below applies.
               tmpList.Remove(aItemTemplate);

               if (tmpList.Count < 1)
               {
                   // Aus Listbeschreibungen und Unterbeschreibungen entfernen, da diese bei der Navigation angezeigt werden
                   if (aItemTemplate.IsSumDescr || aItemTemplate.IsSubDescr || aItemTemplate.IsRefPerfNo)
                   {
                       deleteDescriptor.Add(descriptor);
                   }
               }
           }

           // Keys are collected first and removed after the loop over the template's own
           // descriptors.
           foreach (string descriptor in deleteDescriptor)
           {
               this._DescriptorList.Remove(descriptor);
           }

           if (this.ItemTemplates.ContainsKey(tmpMDGroupInfo))
           {
               List<TItemTemplate> tmpItTemps = this.ItemTemplates[tmpMDGroupInfo];
               tmpItTemps.Remove(aItemTemplate);

               // An emptied group is dropped so group-based loops such as MakeNavigationTree and
               // GetLength only see groups with templates.
               if (tmpItTemps.Count < 1)
               {
                   this.ItemTemplates.Remove(tmpMDGroupInfo);
               }
           }
           this._ItemTemplatesInImportOrder.Remove(aItemTemplate);
           return true;
       }

        /// <summary>
        /// Alle Qq und Ee, ee Einträge aus der aktuellen Addedit - Liste löschen
        /// </summary>
        public void RemoveAllSumSubTemplates()
        {
            int index = 0;
            int subDescrCount = 0;
            string itemOZ = null;

            // The index only advances on a kept entry, because RemoveItemTemplate takes the
            // current entry out of _ItemTemplatesInImportOrder and shifts the next one into its
            // slot.
            while (index < this._ItemTemplatesInImportOrder.Count)
            {
                TItemTemplate tmpItemTemplate = this._ItemTemplatesInImportOrder[index];
                if (tmpItemTemplate.IsSumDescr)
                {
                    itemOZ = tmpItemTemplate.GAEBID;
                    subDescrCount = 0;
                    string longText = null;
                    // The logged long text prefers the structured long text flattened to a string
                    // and falls back to the imported raw text.
                    if (tmpItemTemplate.LongTextList != null)
                        longText = TLongTextList.AtomListToString(tmpItemTemplate.LongTextList.GetAsAtomList());
                    else
                        longText = tmpItemTemplate.ImportetdLongText;

                    this._ErrorList.ItemTemplateError.Add(new TItemTemplateListError("Leitbeschreibung", tmpItemTemplate.ShortText, longText, itemOZ));
                    this.RemoveItemTemplate(tmpItemTemplate);
                }
                else
                    if (tmpItemTemplate.IsSubDescr)
                    {
                        subDescrCount++;
                        string longText = null;
                        if (tmpItemTemplate.LongTextList != null)
                            longText = TLongTextList.AtomListToString(tmpItemTemplate.LongTextList.GetAsAtomList());
                        else
                            longText = tmpItemTemplate.ImportetdLongText;

                        this._ErrorList.ItemTemplateError.Add(new TItemTemplateListError("Unterbeschreibung", tmpItemTemplate.ShortText, longText , null));
                        this.RemoveItemTemplate(tmpItemTemplate);
                    }
                    else
                        index++;
            }
        }

        /// <summary>
        /// Alle "ergänzende Position" aus der aktuellen Addedit - Liste löschen
        /// </summary>
        public void RemoveAllIsRefPerfNoTemplates()
        {
            int index = 0;
            string itemOZ = null;

            while (index < this._ItemTemplatesInImportOrder.Count)
            {
                TItemTemplate tmpItemTemplate = this._ItemTemplatesInImportOrder[index];
                if (tmpItemTemplate.IsRefPerfNo)
                {
                    itemOZ = tmpItemTemplate.GAEBID;
                    string longText = null;
                    if (tmpItemTemplate.LongTextList != null)
                        longText = TLongTextList.AtomListToString(tmpItemTemplate.LongTextList.GetAsAtomList());
                    else
                        longText = tmpItemTemplate.ImportetdLongText;

                    this._ErrorList.ItemTemplateError.Add(new TItemTemplateListError("Ergaenzende Position", tmpItemTemplate.ShortText, longText, itemOZ));
                    this.RemoveItemTemplate(tmpItemTemplate);
                }
                else
                    index++;
            }
        }

       // die Liste der Fehler in einem html-Dokument speichern
       public void GetImportErrorAsHTML(XmlTextWriter aXmlTextWriter)
       {
           aXmlTextWriter.WriteStartDocument();
           aXmlTextWriter.WriteStartElement("html");
           aXmlTextWriter.WriteStartElement("head");
           aXmlTextWriter.WriteElementString("title", "Favoritenliste Fehlermeldungen");
           aXmlTextWriter.WriteEndElement();
           aXmlTextWriter.WriteStartElement("body");
           aXmlTextWriter.WriteAttributeString("style", "font-family: Verdana, Geneva, Arial, Helvetica, sans-serif; font-size: 11px;");

           // Header part of the table: a grey spacer row and a row with the red title followed by
           // a horizontal rule.
           aXmlTextWriter.WriteStartElement("table");
           aXmlTextWriter.WriteStartElement("tr");
           aXmlTextWriter.WriteStartElement("td");
           aXmlTextWriter.WriteAttributeString("colspan", "2");
           aXmlTextWriter.WriteAttributeString("style", "background-color:#DFDFDF;");
           aXmlTextWriter.WriteElementString("br", "");
           aXmlTextWriter.WriteElementString("br", "");
           aXmlTextWriter.WriteElementString("br", "");
           aXmlTextWriter.WriteEndElement();
           aXmlTextWriter.WriteEndElement();

           aXmlTextWriter.WriteStartElement("tr");
           aXmlTextWriter.WriteStartElement("td");
           aXmlTextWriter.WriteAttributeString("colspan", "2");
           aXmlTextWriter.WriteStartElement("div");
           aXmlTextWriter.WriteAttributeString("style", "margin-top:5px; font-size:12pt; color:#FF0000; font-weight:bold;");
           aXmlTextWriter.WriteString("Nicht hinzugefügte Positionen");
           aXmlTextWriter.WriteEndElement();
           aXmlTextWriter.WriteElementString("hr", "");
           aXmlTextWriter.WriteEndElement();
           aXmlTextWriter.WriteEndElement();

           // Each error yields four rows: the cause spanning both columns, OZ beside the bold
           // short text, an empty cell beside the long text, and a spacer row.
           for (int index = 0; index < this._ErrorList.ItemTemplateError.Count; index++)
           {
               aXmlTextWriter.WriteStartElement("tr");
               aXmlTextWriter.WriteStartElement("td");
               aXmlTextWriter.WriteAttributeString("colspan", "2");
               aXmlTextWriter.WriteAttributeString("style", "color: #FF0000; font-weight: bold; font-size:10pt;");
               aXmlTextWriter.WriteString("Hinderungsgrund: " + this._ErrorList.ItemTemplateError[index].ErrorCause);
               aXmlTextWriter.WriteEndElement();
               aXmlTextWriter.WriteEndElement();

               aXmlTextWriter.WriteStartElement("tr");
               aXmlTextWriter.WriteStartElement("td");
               aXmlTextWriter.WriteAttributeString("style", "font-size:10pt;");
               aXmlTextWriter.WriteString(this._ErrorList.ItemTemplateError[index].ItemOZ);
               aXmlTextWriter.WriteEndElement();
               aXmlTextWriter.WriteStartElement("td");
               aXmlTextWriter.WriteAttributeString("style", "font-size:10pt; font-weight: bold;");
               aXmlTextWriter.WriteString(this._ErrorList.ItemTemplateError[index].ItemShortText);
               aXmlTextWriter.WriteEndElement();
               aXmlTextWriter.WriteEndElement();

               aXmlTextWriter.WriteStartElement("tr");
               aXmlTextWriter.WriteElementString("td", " ");
               aXmlTextWriter.WriteStartElement("td");
               aXmlTextWriter.WriteAttributeString("style", "font-size:10pt;");
               aXmlTextWriter.WriteString(this._ErrorList.ItemTemplateError[index].ItemLongText);
               aXmlTextWriter.WriteEndElement();
               aXmlTextWriter.WriteEndElement();
               
               aXmlTextWriter.WriteStartElement("tr");
               aXmlTextWriter.WriteStartElement("td");
               aXmlTextWriter.WriteElementString("br", "");
               aXmlTextWriter.WriteEndElement();
               aXmlTextWriter.WriteStartElement("td");
               aXmlTextWriter.WriteElementString("br", "");
               aXmlTextWriter.WriteEndElement();
               aXmlTextWriter.WriteEndElement();
           }

           // Closes table, body and html in that order; the head was closed right after the title.
           aXmlTextWriter.WriteEndElement();
           aXmlTextWriter.WriteEndElement();
           aXmlTextWriter.WriteEndElement();
           aXmlTextWriter.WriteEndDocument();
           aXmlTextWriter.Flush();
           aXmlTextWriter = null;
       }

       /// <summary>
       /// Counts templates across all groups on every call; templates are counted per group list,
       /// not from the import order list.
       /// </summary>
       public int GetLength()
       {
           int count = 0;
           foreach (List<TItemTemplate> tmpList in this.ItemTemplates.Values)
           {
               count += tmpList.Count;
           }
           return count;
       }
    }
    #endregion TItemTemplateList

    #region TLongTextObject
    /// <summary>
    /// Base for long-text sources; subclasses deliver their content as a list of atoms, the form
    /// the search and error-report code read.
    /// </summary>
    [Serializable()]
    public abstract class TLongTextObject
    {
        protected TLongTextObject()
        {
        }
        public abstract List<TLongTextAtom> GetAsAtomList();
    }

    #endregion TLongTextObject

    #region TMDNormStringSort
	/// <summary>
	/// Orders norms by DocumentNumber using culture-sensitive String.Compare, where a null number
	/// sorts before any string; equal numbers fall back to TMDNorm's own CompareTo so distinct
	/// norms are not treated as equal.
	/// </summary>
	public class TMDNormStringSort : IComparer<TMDNorm>
	{
		#region IComparer<TMDNorm> Members
		public int Compare(TMDNorm x, TMDNorm y)
		{
			int result = String.Compare(x.DocumentNumber, y.DocumentNumber);
			if (result != 0)
			{
				return result;
			}
			return x.CompareTo(y);
		}
		#endregion
	}
    #endregion TMDNormStringSort

    #region TEFBPrice
    /// <summary>
    /// Splits one price info into wage, material, device and other parts priced through the given
    /// settings, plus a subcontractor share.
    /// </summary>
    [Serializable()]
    public class TEFBPrice
    {
        private TMDPriceinfo _CurrentPriceInfo = null;
        private double _NachUnternehmer = 0;
        private TBaupreiseinstellungen _Baupreiseinstelllungen = null;
        private string _WorkCategorShortText = string.Empty;

        public TEFBPrice(TBaupreiseinstellungen priceSettings, TMDPriceinfo priceInfo, string workCategoryShortText)
        {
            this._Baupreiseinstelllungen = priceSettings;
            this._WorkCategorShortText = workCategoryShortText;
            // Keeps the result of GetClone rather than the passed object, and every later read
            // goes through that stored object.
            this._CurrentPriceInfo = priceInfo.GetClone();
            // The subcontractor share is fixed at construction as the plain price times 1.1, e.g.
            // OnlyPrice 200.0 gives 220.0.
            this._NachUnternehmer = priceInfo.OnlyPrice * 1.1;
        }

        public double Time
        {
            get { return _CurrentPriceInfo.Time; }
        }

        public double Nachunternehmer
        {
            get { return _NachUnternehmer; }
        }

        /// <summary>
        /// Each of the four part methods hands its parts and the stored work category short text to
        /// the settings, which do the calculation.
        /// </summary>
        public double GetWages(TRB_BasiswerteType basiswerteType)
        {
            return this._Baupreiseinstelllungen.GetCalculatedLohnPrice(this._CurrentPriceInfo.WageParts, this._WorkCategorShortText, basiswerteType);
        }
        public double GetMatters(TRB_BasiswerteType basiswerteType)
        {
            return this._Baupreiseinstelllungen.GetCalculatedMaterialPrice(this._CurrentPriceInfo.MaterialParts, this._WorkCategorShortText, basiswerteType);
        }
        public double GetOthers(TRB_BasiswerteType basiswerteType)
        {
            return this._Baupreiseinstelllungen.GetCalculatedSonstigePrice(this._CurrentPriceInfo.OtherParts, this._WorkCategorShortText, basiswerteType);
        }
        public double GetDevices(TRB_BasiswerteType basiswerteType)
        {
            return this._Baupreiseinstelllungen.GetCalculatedGeraetePrice(this._CurrentPriceInfo.UnitParts, this._WorkCategorShortText, basiswerteType);
        }

        /// <summary>
        /// Total for one base value type is the four calculated parts plus the subcontractor share,
        /// which does not depend on the base value type.
        /// </summary>
        public double GetPrice(TRB_BasiswerteType basiswerteType)
        {
            return this.GetWages(basiswerteType) + this.GetMatters(basiswerteType) + this.GetDevices(basiswerteType) + this.GetOthers(basiswerteType) + this._NachUnternehmer;
        }
    }
    #endregion TEFBPrice

    #region TMDDescriptorStringSort
	/// <summary>
	/// Orders descriptors by Caption using culture-sensitive String.Compare; equal captions fall
	/// back to TMDDescriptor's CompareTo.
	/// </summary>
	public class TMDDescriptorStringSort : IComparer<TMDDescriptor>
	{
		#region IComparer<TMDDescriptor> Members
        public int Compare(TMDDescriptor x, TMDDescriptor y)
		{
			int result = String.Compare(x.Caption, y.Caption);
			if (result != 0)
			{
				return result;
			}
			return x.CompareTo(y);
		}
		#endregion
    }
	#endregion TMDDescriptorStringSort
}
