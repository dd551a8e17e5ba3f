/*
 * Identifies an entry by a type string and a number, both fixed at construction, keeps an editable
 * caption, and sorts by type and then by number.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDDIN276 : IComparable
	{
	private int		_Number	;
	private string	_Caption;
	private string	_Type	;
	public int Number
		{
		get	{return _Number;}
		}
	public string Caption
		{
		get	{return _Caption	;}
		set {_Caption = value	;}
		}
	public string Type
		{
		get	{return _Type;}
		}
	//Konstruktoren
	public TMDDIN276() 
		{}
	public TMDDIN276(string aType, int aNumber) 
		{
		_Type = aType;
		_Number = aNumber;
		}

	//Methoden
	public int CompareTo(object obj)
		{
		if (obj.GetType() != GetType())
			{
			throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			}
		TMDDIN276 md = (obj as TMDDIN276);
		// Types are upper-cased first, so ("a", 7) and ("A", 3) tie on type and then order by
		// number, with 3 before 7.
		int erg = _Type.ToUpper().CompareTo(md._Type.ToUpper());
		if (erg != 0) {return erg;}
		return _Number.CompareTo(md._Number);
		}
	}	

}
