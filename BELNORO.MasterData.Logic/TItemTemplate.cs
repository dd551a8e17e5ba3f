/*
 * Holds a reusable item template for a master-data group: the chosen property values, descriptors,
 * short text, long text, version and load path. SetUpToDate copies the current state of a loaded
 * TGroup into the template. UpdatePropertyValueList records a group's selections as sorted keys,
 * and ToGroup replays those keys into an empty group. AddDescriptor and RemoveDescriptor keep the
 * template's own descriptor set in step with the shared descriptor-to-templates index held by a
 * TItemTemplateList. Equality compares the recorded keys pair by pair, while ordering uses the
 * trimmed short text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
  [Serializable]
  public class TItemTemplate : IComparable<TItemTemplate>, IEquatable<TItemTemplate>
  {
    public string ImportetdLongText
    {
      get { return _ImportedLongText; }
      set { _ImportedLongText = value; }
    }

    public bool ShowLongText
    {
      get { return _ShowLongText; }
      set { _ShowLongText = value; }
    }
    private int _VersionMonth;
    private int _VersionYear;
    private string _WorkCategoryShortText;
    private string _WorkCategoryLongText;
    private string _DIN276_2006_Caption;

    public string DIN276_2006_Caption
    {
      get { return _DIN276_2006_Caption; }
      set { _DIN276_2006_Caption = value; }
    }
    /// <summary>
    /// A new identifier is created for each instance and is exposed read-only, so no caller can
    /// reassign it through the property.
    /// </summary>
    private Guid _TemplateIdentifier = Guid.NewGuid();

    public Guid TemplateIdentifier
    {
      get { return _TemplateIdentifier; }
    }

    private string _ShortText;
    private string _LVName;
    private string _GAEBID;
    private string _RefGAEBID;
    /// <summary>
    /// ToGroup assigns a sorted list here, and SetUpToDate copies the group's list, so it can stay
    /// null until one of them runs.
    /// </summary>
    private List<TPropertyInfo> _ShortTextPropertyInfos;
    private bool _IsSubDescr;
    private bool _IsSumDescr;
    private bool _IsRefPerfNo;
    private TMDGroupInfo _MDGroupInfo;
    /// <summary>
    /// Only SetalPath builds this list; it stays null until SetalPath is called with a non-null
    /// group.
    /// </summary>
    private ArrayList _alPath;
    private TItemType _ItemType;
    /// <summary>
    /// Only SetUpToDate sets this, as its last step; nothing in this class sets it back to false.
    /// </summary>
    private bool _UpToDate;
    private TLongTextList _LongTextList;


    /// <summary>
    /// Filled only for BTG groups in SetUpToDate, as "Caption: value; " pairs; for other group
    /// types it keeps its previous value.
    /// </summary>
    public string BauteilLangtext { get; set; } = string.Empty;
    private bool _Checked;
    private bool _IsComplete;
    private bool _IsValid;
    private bool _ShowLongText;
    /// <summary>
    /// Used as a sorted set. This class only ever writes 0 as the byte value, and the key order
    /// comes from TPropertyValueInfo's own comparison.
    /// </summary>
    private SortedList<TPropertyValueInfo, byte> _PropertyValueList = new SortedList<TPropertyValueInfo, byte>();
    /// <summary>
    /// The comparer is culture-aware and ignores case, so "Wall" and "WALL" count as one
    /// descriptor.
    /// </summary>
    private SortedList<string, byte> _DescriptorList = new SortedList<string, byte>(StringComparer.CurrentCultureIgnoreCase);
    private string _ImportedLongText;

    public int VersionMonth
    {
      get { return _VersionMonth; }
      set { _VersionMonth = value; }
    }

    public int VersionYear
    {
      get { return _VersionYear; }
      set { _VersionYear = value; }
    }

    public string WorkCategoryShortText
    {
      get { return _WorkCategoryShortText; }
      set { _WorkCategoryShortText = value; }
    }

    public string WorkCategoryLongText
    {
      get { return _WorkCategoryLongText; }
      set { _WorkCategoryLongText = value; }
    }

    public string ShortText
    {
      get { return _ShortText; }
      set { _ShortText = value; }
    }
    public string LVName
    {
      get { return _LVName; }
      set { _LVName = value; }
    }

    public string GAEBID
    {
      get { return _GAEBID; }
      set { _GAEBID = value; }
    }

    public string RefGAEBID
    {
      get { return _RefGAEBID; }
      set { _RefGAEBID = value; }
    }
    public TItemType ItemType
    {
      get { return _ItemType; }
      set { _ItemType = value; }
    }

    public bool UpToDate
    {
      get { return _UpToDate; }
    }

    public List<TPropertyInfo> ShortTextPropertyInfos
    {
      get { return _ShortTextPropertyInfos; }
      set { _ShortTextPropertyInfos = value; }
    }

    public bool IsSubDescr
    {
      get { return _IsSubDescr; }
      set { _IsSubDescr = value; }
    }

    public bool IsSumDescr
    {
      get { return _IsSumDescr; }
      set { _IsSumDescr = value; }
    }

    public bool IsRefPerfNo
    {
      get { return _IsRefPerfNo; }
      set { _IsRefPerfNo = value; }
    }

    public TMDGroupInfo MDGroupInfo
    {
      get { return _MDGroupInfo; }
      set { _MDGroupInfo = value; }
    }

    public ArrayList alPath { get => _alPath; }

    public bool Checked
    {
      get { return _Checked; }
      set { _Checked = value; }
    }

    public bool IsComplete
    {
      get { return _IsComplete; }
      set { _IsComplete = value; }
    }

    public bool IsValid
    {
      get { return _IsValid; }
      set { _IsValid = value; }
    }

    public SortedList<TPropertyValueInfo, byte> PropertyValueList { get => _PropertyValueList; }
    public TLongTextList LongTextList { get => _LongTextList; set => _LongTextList = value; }
    public SortedList<string, byte> DescriptorList { get => _DescriptorList; }

    /// <summary>
    /// Only the group info is set here; short text, path and long text stay null until SetUpToDate
    /// or the setters fill them.
    /// </summary>
    public TItemTemplate(TMDGroupInfo aMDGroupInfo)
    {
      _MDGroupInfo = aMDGroupInfo;
    }

    /// <summary>
    /// Assigning through the indexer never throws on duplicates. If an equal key already exists,
    /// only its value is overwritten, so the stored key object with its earlier data is kept.
    /// </summary>
    public void AddKey(TPropertyValueInfo aPropertyValueInfo)
    {
      _PropertyValueList[aPropertyValueInfo] = 0;
    }

    /// <summary>
    /// Returns true only when the descriptor is new to this template. In that case it is also
    /// registered in the list's shared index, and a new bucket is created the first time a
    /// descriptor appears. With a null list, only the template's own set changes.
    /// </summary>
    public bool AddDescriptor(TItemTemplateList aItemTemplateList, string aDescriptor)
    {
      if (!_DescriptorList.ContainsKey(aDescriptor))
      {
        _DescriptorList[aDescriptor] = 0;

        if (aItemTemplateList != null)
        {
          if (aItemTemplateList.DescriptorList.Keys.Contains(aDescriptor))
          {
            aItemTemplateList.DescriptorList[aDescriptor].Add(this);
          }
          else
          {
            List<TItemTemplate> lTemplateList = new List<TItemTemplate>();
            lTemplateList.Add(this);
            aItemTemplateList.DescriptorList.Add(aDescriptor, lTemplateList);
          }
        }
        return true;
      }
      return false;
    }

    public bool RemoveDescriptor(TItemTemplateList aItemTemplateList, string aDescriptor)
    {
      // Returns false and changes nothing when the list is null, the descriptor is null or empty,
      // or the template lacks the descriptor. An emptied bucket stays in the shared index.
      if ((aItemTemplateList != null) && (aDescriptor != null && aDescriptor != string.Empty) && _DescriptorList.ContainsKey(aDescriptor))
      {
        _DescriptorList.Remove(aDescriptor);
        if (aItemTemplateList != null)
        {
          if (aItemTemplateList.DescriptorList.Keys.Contains(aDescriptor))
          {
            List<TItemTemplate> lTemplateList = aItemTemplateList.DescriptorList[aDescriptor];
            if (lTemplateList != null)
            {
              lTemplateList.Remove(this);
            }
          }
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// A NaN NumericValue means "no numeric value". The result is true as soon as any key is a text
    /// complement or carries a real number.
    /// </summary>
    public bool HasTextComplementOrNumeric
    {
      get
      {

        foreach (TPropertyValueInfo key in _PropertyValueList.Keys)
        {
          if (key.IsTextComplement || !double.IsNaN(key.NumericValue))
          {
            return true;
          }
        }
        return false;
      }
    }

    public void ToGroup(TGroup aEmptyGroup, bool aWithSetTextComplementBody)
    {
      // A null or missing group marks the template invalid and returns before any selection is
      // replayed.
      if (aEmptyGroup == null || aEmptyGroup.IsMissing)
      {
        IsValid = false;
        return;
      }

      List<TPropertyInfo> lShortTextPropertyInfos = new List<TPropertyInfo>();
      foreach (TPropertyValueInfo pvi in _PropertyValueList.Keys)
      {
        // A key whose property no longer exists in the group is reported as a status and skipped,
        // so it never reaches the short-text list.
        int index = aEmptyGroup.GetIndexOfMDProperty(pvi.ID, pvi.Index);
        if (index < 0)
        {
          aEmptyGroup.AddStatus(TStatus.NewStatusMissingPropertyID(pvi.ID, pvi.Index));
          continue;
        }
        if (!pvi.IsTextComplement)
        {
          // Invisible non-text properties are skipped entirely, including the short-text check
          // below.
          if (!aEmptyGroup.PropertyList[index].MDProperty.IsVisible)
          {
            continue;
          }
          // A NaN numeric value means the key was stored as a list selection, so it is replayed by
          // value ID; otherwise the number itself is applied.
          if (double.IsNaN(pvi.NumericValue))
          {
            aEmptyGroup.SelectMDPropertyValue(pvi.ID, pvi.Index, pvi.ValueID);
          }
          else
          {
            aEmptyGroup.SelectNumPropertyByValue(index, pvi.NumericValue);
          }
        }
        else
        {
          TProperty prop = aEmptyGroup.PropertyList[index];
          // When the text complement is already selected, at most its body is updated. The
          // continue also bypasses the IsShortTextPart check, so such properties never join the
          // short-text list.
          if (prop.MDProperty.SmeSet > -1 && prop.IsSelected)
          {
            if (!aWithSetTextComplementBody)
            {
              continue;
            }
            aEmptyGroup.SetTextComplementBody(pvi.ID, 0, pvi.LongTextBody);
            continue;
          }
          else
          {
            aEmptyGroup.SelectMDProperty(pvi.ID, 0);
            if (aWithSetTextComplementBody)
            {
              aEmptyGroup.SetTextComplementBody(pvi.ID, 0, pvi.LongTextBody);
            }
          }
        }
        if (pvi.IsShortTextPart)
        {
          lShortTextPropertyInfos.Add(new TPropertyInfo(pvi.ID, pvi.Index));
        }
      }
      // Sorting matters because UpdatePropertyValueList later calls BinarySearch on the group's
      // list. The template keeps the list only if the group ended up valid.
      if (lShortTextPropertyInfos.Count > 0)
      {
        lShortTextPropertyInfos.Sort();

        aEmptyGroup.ShortTextPropertyInfos = lShortTextPropertyInfos;
        if (aEmptyGroup.IsValid)
        {
          ShortTextPropertyInfos = lShortTextPropertyInfos;
        }
      }
      // These flags are copied after all selections, so they reflect the group's state after the
      // replay.
      IsSumDescr = aEmptyGroup.IsSumDescr;
      IsSubDescr = aEmptyGroup.IsSubDescr;
      IsValid = aEmptyGroup.IsValid;
    }

    public void SetTextComplementBody(int aPropertyID, int aPropertyIndex, string sComplBody)
    {
      // A probe key is used only to find the stored key. The body is written to the stored object
      // so the change is visible in the list; nothing happens when no key matches.
      TPropertyValueInfo pvi = new TPropertyValueInfo(aPropertyID, aPropertyIndex);
      int index = _PropertyValueList.IndexOfKey(pvi);
      if (index >= 0)
      {
        pvi = _PropertyValueList.Keys[index];
        pvi.LongTextBody = sComplBody;
      }
    }

    /// <summary>
    /// _ShortText must be non-null here, since Clone is called on it.
    /// </summary>
    public void GenerateShortTextPropertyInfos(TGroup aGroup)
    {
      string lRemainingShortText = (string)_ShortText.Clone();
      lRemainingShortText = lRemainingShortText.ToUpper();
      List<TPropertyInfo> lShortTextPropertyInfos = new List<TPropertyInfo>();
      foreach (TProperty prop in aGroup.PropertyList)
      {
        if (!prop.IsSelected || !prop.HasShortText())
        {
          continue;
        }
        TMDPropertyValue pVal = prop.SelectedMDPropertyValue;
        if (pVal.ShortTextItem != null)
        {
          // Each matched item is cut out of an upper-cased copy. For example, "WALL 24 CM" with
          // items "WALL" and "24 CM" becomes " 24 CM" and then " ", which stops the loop because
          // the whole text is accounted for.
          if (lRemainingShortText.Contains(pVal.ShortTextItem.ToUpper()))
          {
            lRemainingShortText = lRemainingShortText.Replace(pVal.ShortTextItem.ToUpper(), string.Empty);
            // Collapsing double spaces after each removal keeps single separators, so a fully
            // consumed text ends as exactly one space.
            lRemainingShortText = lRemainingShortText.Replace("  ", " ");
            TPropertyInfo pi = new TPropertyInfo(prop.PropertyID, prop.PropertyIndex);
            lShortTextPropertyInfos.Add(pi);
          }
          if (lRemainingShortText == " ")
          {
            break;
          }
        }
      }
      // If nothing matched or text is left over, the short text is regenerated from the group. The
      // property infos are replaced only on a full match, otherwise the earlier ones stay. For
      // example, a text of just "WALL" ends as "", not " ", so it counts as not fully matched.
      if (lShortTextPropertyInfos.Count < 1 || lRemainingShortText != " ")
      {
        this._ShortText = aGroup.GetShortText();
      }
      if (lRemainingShortText == " ")
      {
        _ShortTextPropertyInfos = lShortTextPropertyInfos;
      }
    }

    public void SetalPath(TGroup aNewGroup)
    {
      // A null group leaves the path untouched. A missing group yields a path holding only the
      // NewItem entry.
      if (aNewGroup != null)
      {
        _alPath = new ArrayList();
        TPathEntry peNew = new TPathEntry(TPathEntryType.NewItem, null);
        TPathEntry pe = new TPathEntry(TPathEntryType.LoadGroup, aNewGroup.ID, aNewGroup.Caption, aNewGroup.GetLongGroupType(), aNewGroup.CatalogName, aNewGroup.GroupType);
        _alPath.Add(peNew);
        if (!aNewGroup.IsMissing)
        {
          _alPath.Add(pe);
        }
      }
    }

    public void UpdatePropertyValueList(TGroup aGroup)
    {
      // Rebuilds the key set from scratch from the group's selected properties, so stale keys
      // never survive.
      _PropertyValueList.Clear();
      foreach (TProperty prop in aGroup.GetSelectedPropertyList(null))
      {
        TPropertyValueInfo pvi = new TPropertyValueInfo(prop.PropertyID, prop.PropertyIndex);
        pvi.IsTextComplement = prop.MDProperty.IsTextComplement;
        if (prop.MDProperty.IsTextComplement)
        {
          pvi.LongTextBody = prop.LongTextBody;
        }
        else
        {
          pvi.ValueID = prop.PropertyValueID;
        }
        // A null ShortTextPropertyInfos on the group makes every selected property a short-text
        // part. Otherwise BinarySearch needs that list sorted, as ToGroup leaves it.
        if (aGroup.ShortTextPropertyInfos == null || aGroup.ShortTextPropertyInfos.BinarySearch(new TPropertyInfo(prop.PropertyID, prop.PropertyIndex)) >= 0)
        {
          pvi.IsShortTextPart = true;
        }
        if (TPropertyType.IsNumeric(prop.MDProperty.Type))
        {
          int variableIndex = prop.MDProperty.VariableIndex;
          TVariable var = aGroup.VariableList[variableIndex];
          // Only a real number is copied, so HasTextComplementOrNumeric and ToGroup later treat a
          // NaN variable as "no numeric value".
          if (!double.IsNaN(var.Value))
            pvi.NumericValue = var.Value;
        }
        this.AddKey(pvi);
      }
    }

    public void SetUpToDate(TItemTemplateList aItemTemplateList, TGroup aNewGroup, int aVersionMonth, int aVersionYear)
    {
      // A null or missing group leaves the template completely unchanged, including UpToDate.
      if (aNewGroup == null || aNewGroup.IsMissing)
        return;

      TMDGroupInfo aMDGroupInfo = new TMDGroupInfo(aNewGroup.CatalogName, aNewGroup.GroupType, aNewGroup.ID);
      _MDGroupInfo = aMDGroupInfo;
      _ShortText = aNewGroup.GetShortText();

      _VersionMonth = aVersionMonth;
      _VersionYear = aVersionYear;
      _IsComplete = aNewGroup.IsComplete;
      _IsValid = aNewGroup.IsValid;

      #region "LongText"
      if (aNewGroup.GroupType == TGroupType.BTG)
      {
        BauteilLangtext = string.Empty;

        TProperty[] lSelectedProperties = aNewGroup.GetSelectedPropertyList(new TPropertySortView());
        if (null != lSelectedProperties)
        {
          if (lSelectedProperties.Length > 0)
          {
            foreach (TProperty prop in lSelectedProperties)
            {
              // The value is null when nothing is selected, and concatenation then writes it as
              // empty. For numeric properties it is replaced by the variable's value formatted
              // with the current culture, giving text such as "Thickness: 24; ".
              string propertyValue = prop.SelectedMDPropertyValue?.ShortTextScreen;

              if(TPropertyType.IsNumeric(prop.MDProperty.Type))
              {
                int variableIndex = prop.MDProperty.VariableIndex;
                  TVariable var = aNewGroup.VariableList[variableIndex];
                  if (var != null)
                  {
                    propertyValue = var.Value.ToString();
                  }
              }

              BauteilLangtext = BauteilLangtext + prop.MDProperty.Caption + ": " + propertyValue + "; ";
            }
          }
        }
      }
      else
      {
        // Non-BTG groups get a fresh long text list built from the group, while BTG groups keep
        // whatever list they already had.
        _LongTextList = new TLongTextList(aNewGroup);
      }
      #endregion

      _WorkCategoryShortText = aNewGroup.WorkCategoryShortText;
      _WorkCategoryLongText = aNewGroup.WorkCategoryLongText;

      _ShortTextPropertyInfos = aNewGroup.ShortTextPropertyInfos;

      _LVName = aNewGroup.WorkCategoryLongText;

      //Kosten KG
      for (int MDDIN276Index = 0; MDDIN276Index < aNewGroup.MDDIN276Count; MDDIN276Index++)
      {
        TMDDIN276 aMDDIN276 = aNewGroup.GetMDDIN276(MDDIN276Index);
        // The loop does not stop at a match, so the last 2006 entry scoring at least 100 wins. If
        // entries 1 and 3 both qualify, entry 3's "Number Caption" is kept; with no match the old
        // caption remains.
        if ((aNewGroup.GetDIN276Score(MDDIN276Index) >= 100) && aMDDIN276.Type.Equals("2006"))
        {
          _DIN276_2006_Caption = aMDDIN276.Number + " " + aMDDIN276.Caption;
        }
      }
      //Kosten KG

      SetalPath(aNewGroup);

      // Descriptors are only added, never cleared first, so ones the group no longer uses stay
      // attached to the template.
      foreach (TMDDescriptorInfo mdi in aNewGroup.GetUsedDescriptors())
      {
        AddDescriptor(aItemTemplateList, mdi.Caption);
      }

      _UpToDate = true;
    }

    public bool Equals(TItemTemplate aItemTemplate)
    {
      if (aItemTemplate == null)
      {
        return false;
      }

      // Both key lists are sorted the same way, so comparing by position is enough once the counts
      // agree.
      if (_PropertyValueList.Count != aItemTemplate.PropertyValueList.Count)
      {
        return false;
      }
      for (int i = 0; i < _PropertyValueList.Count; i++)
      {
        if (aItemTemplate.PropertyValueList.Keys[i] != _PropertyValueList.Keys[i])
        {
          return false;
        }

        if (_PropertyValueList.Keys[i].IsTextComplement)
        {
          if (aItemTemplate.PropertyValueList.Keys[i].LongTextBody != _PropertyValueList.Keys[i].LongTextBody)
          {
            return false;
          }
        }
        // The numeric check runs when either side has a number, so a number against NaN counts as
        // unequal. It is skipped when both are NaN, because NaN != NaN would otherwise report a
        // difference.
        if (!Double.IsNaN(aItemTemplate.PropertyValueList.Keys[i].NumericValue) || !Double.IsNaN(_PropertyValueList.Keys[i].NumericValue))
        {
          if (aItemTemplate.PropertyValueList.Keys[i].NumericValue != _PropertyValueList.Keys[i].NumericValue)
          {
            return false;
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Orders by trimmed short text with culture-sensitive string.Compare, where a null short text
    /// sorts before any non-null one.
    /// </summary>
    public int CompareTo(TItemTemplate aItemTemplate)
    {
      string shortText = this._ShortText;
      string otherShortText = aItemTemplate.ShortText;
      if (shortText != null)
      {
        shortText = shortText.Trim();
      }
      if (otherShortText != null)
      {
        otherShortText = otherShortText.Trim();
      }
      return string.Compare(shortText, otherShortText);
    }
  }
}
