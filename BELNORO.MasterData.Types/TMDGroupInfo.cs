/*
 * Reference to a group within a named catalog, with caption, annotation and extra infos, sorted by
 * catalog, then by group type, then by ID.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDGroupInfo : System.IComparable
	{
	private TMDExtraInfo[]	_ExtraInfoList	;
	private int				_ID				;
	private string			_Annotation		;
	private string			_CatalogName	;
	private string			_Caption		;
	private string			_GroupType		;
	public TMDExtraInfo[] ExtraInfoList
		{
		get {return _ExtraInfoList	;}
		set {_ExtraInfoList = value	;}
		}
	public int ID
		{
		get {return _ID	;}
		}
	public string Annotation
		{
		get {return _Annotation	;}
		set {_Annotation = value	;}
		}
	public string CatalogName
		{
		get {return _CatalogName	;}
		}
	public string Caption
		{
		get {return _Caption	;}
		set {_Caption = value	;}
		}
	public string GroupType
		{
		get {return _GroupType	;}
		set {_GroupType = value	;}
		}
	//Konstruktoren
	public TMDGroupInfo() 
		{
		}
	public TMDGroupInfo(string aCatalogName, string aGroupType, int aID) 
		{
		_CatalogName = aCatalogName;
		_GroupType = aGroupType;
		_ID = aID;
		}

	//Methoden
	public int CompareTo(object obj)
		{
		if (obj.GetType() != GetType())
			{
			throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			}
		TMDGroupInfo md = (obj as TMDGroupInfo);
		// CatalogName is compared culture-sensitively and must be non-null on this side.
		int erg = _CatalogName.CompareTo(md._CatalogName);
		if (erg != 0) {return erg;}
		// GroupType is compared only when both sides have one; if either is null this step is
		// skipped, so ("K", null, 5) and ("K", "X", 3) order by ID alone, with 3 before 5.
		if (_GroupType !=null && md._GroupType != null) //kann null sein
			{erg = _GroupType.CompareTo(md._GroupType);
			if (erg != 0) {return erg;}
			}
		return _ID.CompareTo(md._ID);
		}
	}		


}
