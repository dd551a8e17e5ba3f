/*
 * Wraps one master-data property definition together with the state a single description carries
 * for it: whether it is selected, hidden or text-forming, its editable long text, and which value
 * is chosen. Getters that read the definition or the chosen value return fixed defaults when
 * either is null. Value lookups go through the definition's value array. Short and screen texts
 * take numeric values and units from a caller-supplied TVariable array, indexed by the
 * definition's VariableIndex. Two comparers sort these objects, by view order with a tie-break or
 * by long-text order alone, and TPropertyType holds the type-name strings that the Type checks
 * compare against.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNORO.MasterData.Types;

namespace BELNORO.MasterData.Logic
{
	[Serializable]
	public class TProperty: IComparable
	{
		private bool _IsSelected;
		private bool _IsHidden;
		private bool _IsTextForming;
		private string _LongTextBody;
		private TMDProperty _MDProperty;
		private TMDPropertyValue _SelectedMDPropertyValue;

		/// <summary>
		/// The long text body is copied only for text complements, and a null body is replaced with
		/// TConstants.EmptyTextComplementBody, so a text complement never starts with a null
		/// LongTextBody; for any other property it stays null. aMDProperty is dereferenced and must
		/// not be null.
		/// </summary>
		public TProperty(TMDProperty aMDProperty)
		{
			_MDProperty= aMDProperty;
			
			if (aMDProperty.IsTextComplement)
			{
				_LongTextBody = aMDProperty.LongTextBody;
				if (_LongTextBody == null) _LongTextBody= TConstants.EmptyTextComplementBody;
			}
		}
		
		/// <summary>
		/// Unlike the other constructor, this copies LongTextBody for every property type and keeps
		/// it null if the definition has none; IsSelected and IsTextForming start false.
		/// </summary>
		public TProperty(TMDProperty aMDProperty, TMDPropertyValue aMDPropertyValue, bool aIsHidden)
		{
			_MDProperty= aMDProperty;
			_LongTextBody = aMDProperty.LongTextBody;
			_SelectedMDPropertyValue= aMDPropertyValue;
			_IsHidden= aIsHidden;
		}

		public bool IsSelected
		{
			get { return _IsSelected; }
			set { _IsSelected= value; }
		}
 
		public bool IsHidden
		{
			get { return _IsHidden; }
			set { _IsHidden= value; }
		}

		public bool IsTextForming
		{
			get { return _IsTextForming; }
			set { _IsTextForming= value; }
		}

		public bool IsVisible
		{
			// Without a definition the property counts as visible.
			get { if (_MDProperty == null) return true; else return _MDProperty.IsVisible; }
		}

		public int PropertyID
		{
			get { if (_MDProperty == null) return 0; else return _MDProperty.PropertyID; }
		}

		public int PropertyIndex
		{
			get { if (_MDProperty == null) return 0; else return _MDProperty.PropertyIndex; }
		}

		public int PropertyValueID
		{
			// -1 signals that no value is chosen, so callers can test the ID without a separate
			// null check.
			get { if (_SelectedMDPropertyValue == null) return -1; else return _SelectedMDPropertyValue.ID; }
		}

		public string LongTextBody
		{
		  get {	return _LongTextBody; }
		  set { _LongTextBody= value; }
		}

		public TMDProperty MDProperty
		{
			get { return _MDProperty; }
		}

		public TMDPropertyValue SelectedMDPropertyValue
		{
			get { return _SelectedMDPropertyValue; }
			set { _SelectedMDPropertyValue= value; }
		}

		public int GetIndexOfMDPropertyValue(int aPropertyValueID)
		{
			return GetIndexOfMDPropertyValue(MDProperty, aPropertyValueID);
		}

		/// <summary>
		/// Array.BinarySearch needs MDPropertyValueList sorted by the TMDPropertyValue comparison,
		/// and the probe is a value built from the ID alone. A hit returns its index; a miss
		/// returns the complement of the insertion point. Example: IDs [3,7,9] give 1 for 7 and -3
		/// for 5. A null list returns -1, which looks the same as a miss before the first element.
		/// </summary>
		public static int GetIndexOfMDPropertyValue(TMDProperty aMDProperty, int aPropertyValueID)
		{
			if (aMDProperty.MDPropertyValueList == null) return -1;
			return Array.BinarySearch<TMDPropertyValue>(aMDProperty.MDPropertyValueList, new TMDPropertyValue(aPropertyValueID));
		}

		public TMDPropertyValue GetMDPropertyValueByIndex(int aIndex)
		{
			// Any negative index is rejected here, including a negative miss result from
			// GetIndexOfMDPropertyValue, and so is an index past the end or a null list. Chaining
			// the two methods therefore yields null instead of throwing.
			if ((aIndex >= 0)&&(_MDProperty.MDPropertyValueList != null)&&(aIndex < _MDProperty.MDPropertyValueList.Length))
			{
				return _MDProperty.MDPropertyValueList[aIndex];
			}
			else
			{
				return null;
			}
		}

		public bool HasShortText()
		{
			// Text complements report no short text even if their values carry one; otherwise the
			// first value with a non-null ShortTextItem decides.
			if (MDProperty.IsTextComplement) return false;
			foreach (TMDPropertyValue aMDPropertyValue in MDProperty.MDPropertyValueList)
			{
				if (aMDPropertyValue.ShortTextItem != null) return true;
			}

			return false;
		}

		public string GetValueShortText(TVariable[] aVariableList)
		{
			// Null is returned for hidden properties, a missing definition, no chosen value, or an
			// invisible definition. IfcNumeric properties are the exception to the visibility rule
			// and still produce text when invisible.
			if ((IsHidden)||(MDProperty == null)||((!MDProperty.IsVisible)&&(MDProperty.Type != TPropertyType.IfcNumeric))||(SelectedMDPropertyValue == null)) return null;

			if (!TPropertyType.IsNumeric(MDProperty.Type))
			{
				if (SelectedMDPropertyValue.ShortTextItem == null) return null;
				return SelectedMDPropertyValue.ShortTextItem;
			}
			else
			{
			// For numeric types the chosen value's ShortTextItem is a prefix and also a switch:
			// null suppresses the whole text even when a variable value exists. An empty prefix
			// gets no separating space. Example: prefix "d =", value 12, unit "mm" gives "d = 12
			// mm"; an empty prefix gives "12 mm".
			String aShortText = SelectedMDPropertyValue.ShortTextItem;
			if (aShortText == null) return null; 
			if (aShortText != String.Empty) aShortText += " "; 
			aShortText += aVariableList[MDProperty.VariableIndex].Value;
			aShortText += " " + aVariableList[MDProperty.VariableIndex].MDVariable.Unit;
				return aShortText;
			}
		}

		public double GetFirstNumWert(TVariable[] aVariableList)
		{
		  // NaN means "no number": either nothing is chosen or the property is not bound to a
		  // variable (negative VariableIndex).
		  if (SelectedMDPropertyValue == null) return Double.NaN;
		  if (MDProperty.VariableIndex < 0) return Double.NaN;
		  return aVariableList[MDProperty.VariableIndex].Value;
		}

		public string GetValueScreenText(TVariable[] variableList)
		{
			// The checks run in order. A text complement shows its caption. A numeric type shows
			// its variable value in brackets, e.g. "[12]", whether or not a value is chosen. Any
			// other type shows the chosen value's screen text, or null when nothing is chosen.
			if (_MDProperty.IsTextComplement)
			{
				return _MDProperty.Caption;
			}
			if (TPropertyType.IsNumeric(MDProperty.Type))
			{
				TVariable aVariable = variableList[MDProperty.VariableIndex];
				return "[" + aVariable.Value.ToString() + "]";
			}
			else
			{
				if (SelectedMDPropertyValue == null) return null;
				return SelectedMDPropertyValue.ShortTextScreen;
			}
		}
		
		#region IComparable Members

		public int CompareTo(object obj)
		{
			// The runtime types must match exactly, so a subclass compared with a base instance
			// throws; the order itself is that of the underlying definitions.
			if (obj.GetType() != this.GetType()) throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			TProperty otherProperty= obj as TProperty;

			return _MDProperty.CompareTo(otherProperty._MDProperty);
		}
		#endregion
	}

	/// <summary>
	/// Orders properties by the definition's SortValueView and falls back to TProperty.CompareTo on
	/// ties, so properties with equal view values still keep definition order.
	/// </summary>
	public class TPropertySortView : IComparer, IComparer<TProperty>
	{
		/// <summary>
		/// The comparer holds no fields, so this shared instance and any newly constructed one
		/// order alike.
		/// </summary>
		private static TPropertySortView _Instance = new TPropertySortView();

		public static TPropertySortView Instance
		{
			get { return _Instance; }
		}

		public TPropertySortView()
		{
		}

	  #region IComparer Members

	  public int Compare(object x, object y)
	  {
	      // The non-generic overload demands exactly TProperty; the generic overload below skips
	      // the check but yields the same order.
	      if (x.GetType() != typeof(TProperty)) throw new ArgumentException("x ist nicht von Typ '" + typeof(TProperty).ToString() + "'.");
	      if (y.GetType() != typeof(TProperty)) throw new ArgumentException("y ist nicht von Typ '" + typeof(TProperty).ToString() + "'.");

	      TProperty xProperty = x as TProperty;
	      TProperty yProperty = y as TProperty;
        
	      int aResult = xProperty.MDProperty.SortValueView.CompareTo(yProperty.MDProperty.SortValueView); 
	      if (aResult != 0) return aResult;

        
        return xProperty.CompareTo(yProperty);
	  }

	  #endregion

	  #region IComparer<TProperty> Members

	  public int Compare(TProperty x, TProperty y)
	  {
	    int aResult = x.MDProperty.SortValueView.CompareTo(y.MDProperty.SortValueView);
	    if (aResult != 0) return aResult;

	    return x.CompareTo(y);
	  }

	  #endregion
	}

  /// <summary>
  /// Orders properties by the definition's SortValueLongText only; there is no tie-break, so equal
  /// long-text values compare as equal.
  /// </summary>
  public class TPropertySortLongText : IComparer, IComparer<TProperty>
  {
    private static TPropertySortLongText _Instance = new TPropertySortLongText();

    public static TPropertySortLongText Instance
    {
      get { return _Instance; }
    }

    public TPropertySortLongText()
    {
    }

    #region IComparer Members

    public int Compare(object x, object y)
    {
      if (x.GetType() != typeof(TProperty)) throw new ArgumentException("x ist nicht von Typ '" + typeof(TProperty).ToString() + "'.");
      if (y.GetType() != typeof(TProperty)) throw new ArgumentException("y ist nicht von Typ '" + typeof(TProperty).ToString() + "'.");

      TProperty xProperty = x as TProperty;
      TProperty yProperty = y as TProperty;

      // A property with no definition compares equal to any other property.
      if (xProperty.MDProperty == null) return 0;
      if (yProperty.MDProperty == null) return 0;

      return xProperty.MDProperty.SortValueLongText.CompareTo(yProperty.MDProperty.SortValueLongText);
    }

    #endregion

    #region IComparer<TProperty> Members

    public int Compare(TProperty x, TProperty y)
    {
      if (x.MDProperty == null) return 0;
      if (y.MDProperty == null) return 0;

      return x.MDProperty.SortValueLongText.CompareTo(y.MDProperty.SortValueLongText);
    }

    #endregion
  }

  /// <summary>
  /// Holds the strings that TMDProperty.Type is compared against.
  /// </summary>
  public class TPropertyType
	{
		public const string Normal= "Normal";
		public const string KKProperty= "KKProperty";
		public const string Numeric= "Numerisch";
    public const string IfcNumeric = "IfcNumerisch";
		public const string QuantityUnitPropertyType= "Abrechnungseinheit";
		public const string TextComplementTypeOwner= "TE_Ausschreibender";
		public const string TextComplementTypeBidder= "TE_Bieter";

    public static bool IsNumeric(string aType)
    {
      // Both numeric flavours count as numeric. The test is ordinary string equality, so it is
      // case-sensitive.
      if (aType == TPropertyType.IfcNumeric || aType == TPropertyType.Numeric) return true;
      return false;
    }
  }
}
