/*
 * Describes an extra item by caption, file name, type, sort value and an embedded flag, and orders
 * items by sort value first.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDExtraInfo : System.IComparable
	{
	private bool	_Embedded	;
	private int		_SortValue	;
	private string	_Caption	;
	private string	_FileName	;
	private string	_Type		;
	public bool Embedded
		{
		get {return _Embedded	;}
		set {_Embedded = value	;}
		}
	public int SortValue
		{
		get {return _SortValue	;}
		set {_SortValue = value	;}
		}
	public string Caption
		{
		get {return _Caption	;}
		set {_Caption = value	;}
		}
	public string FileName
		{
		get {return _FileName	;}
		set {_FileName = value	;}
		}
	public string Type
		{
		get {return _Type	;}
		set {_Type = value	;}
		}
	//Konstruktoren
	public TMDExtraInfo() 
		{}
	//Methoden
	public int CompareTo(object obj)
		{
		if (obj.GetType() != GetType())
			{
			throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			}
		TMDExtraInfo md = (obj as TMDExtraInfo);
		int erg = _SortValue.CompareTo(md._SortValue);
		if (erg != 0) {return erg;}

		// string.Compare is culture-sensitive and treats null as less than any string. Ties fall
		// through to caption and then to file name, so sort value 2 with type "A" precedes sort
		// value 2 with type "B", whatever their captions. Embedded never affects the order.
		erg = string.Compare(_Type, md._Type);
		if (erg != 0) {return erg;}

		erg = string.Compare(_Caption, md._Caption);
		if (erg != 0) {return erg;}

		erg = string.Compare(_FileName, md._FileName);
		return erg;
		}
	}	

}
