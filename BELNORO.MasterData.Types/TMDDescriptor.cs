/*
 * A descriptor with a caption, an optional show-in-category flag and an array of group infos; it
 * sorts by exact ordinal caption but tests equality on trimmed captions.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDDescriptor : System.IComparable, IEquatable<TMDDescriptor>
	{
	private TMDGroupInfo[]	_GroupInfoList	;
	private bool			_ShowInCategory	;
	private string			_Caption		;
	public TMDGroupInfo[] GroupInfoList
		{
		get {return _GroupInfoList	;}
		set {_GroupInfoList = value	;}
		}	
	public bool ShowInCategory
		{
		get {return _ShowInCategory	;}
		}
	public string Caption
		{
		get {return _Caption	;}
		}
	//Konstruktoren
	public TMDDescriptor() 
		{}
	public TMDDescriptor(string aCaption) 
		{
		_Caption = aCaption;
		}
	public TMDDescriptor(string aCaption, bool aShowInCategory) 
		{
		_Caption = aCaption;
		_ShowInCategory = aShowInCategory;
		}

	//Methoden
	public int CompareTo(object obj)
		{
		if (obj.GetType() != GetType())
			{
			throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			}
		TMDDescriptor md = (obj as TMDDescriptor);
		// Ordinal compare, so case matters: "Zeta" sorts before "alpha" because 'Z' (90) is below
		// 'a' (97).
		return string.CompareOrdinal(_Caption, md._Caption);
		}
	#region IEquatable<TMDDescriptor> Members

    /// <summary>
    /// Trims both captions before an ordinal match, so " A" equals "A" here even though CompareTo
    /// sets them apart; mdDescriptor must not be null.
    /// </summary>
    public bool Equals(TMDDescriptor mdDescriptor)
        {
		string caption = this._Caption, otherCaption = mdDescriptor.Caption;
		if (caption != null)
			caption = caption.Trim();
		if (otherCaption != null)
			otherCaption = otherCaption.Trim();
		
		if(string.CompareOrdinal(caption, otherCaption) ==0)
			return true;
		else
	        return false;
        }
	#endregion
	}
}
