/*
 * Links a norm document number to an array of value connections, keeps an editable caption, and
 * orders entries by document number.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDNormInfo : System.IComparable
	{ 
	private TMDValueConnection[] _ValueConnectionList;
	private string				_DocumentCaption;
	private string				_DocumentNumber;
	public TMDValueConnection[] ValueConnectionList
		{
		get {return _ValueConnectionList	;}
		set {_ValueConnectionList = value	;}
		}	
	public string DocumentNumber
		{
		get {return _DocumentNumber	;}
		}
	public string DocumentCaption
		{
		get {return _DocumentCaption	;}
		set {_DocumentCaption = value	;}
		}
	//Konstruktoren
	public TMDNormInfo() 
		{}
	
	public TMDNormInfo(string aDocumentNumber) 
		{
		// DocumentNumber has no setter, so only this constructor or deserialization gives it the
		// value that CompareTo reads.
		_DocumentNumber = aDocumentNumber;
		}

	//Methoden
	public int CompareTo(object obj)
		{
		if (obj.GetType() != GetType())
			{
			throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			}
		TMDNormInfo md = (obj as TMDNormInfo);
		// Ordinal and case-sensitive; a null number sorts before any non-null one.
		return string.CompareOrdinal(_DocumentNumber, md._DocumentNumber);
		}
	}
}
