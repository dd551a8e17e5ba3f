/*
 * A norm document identified by its number, with an editable caption and an array of group infos,
 * sorted by document number.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDNorm : System.IComparable
	{
	TMDGroupInfo[] _GroupInfoList;
	string _DocumentCaption;
	string _DocumentNumber;
	public TMDGroupInfo[] GroupInfoList
		{
		get {return _GroupInfoList	;}
		set {_GroupInfoList = value	;}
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
	public TMDNorm() 
		{}
	public TMDNorm(string aDocumentNumber) 
		{
		_DocumentNumber = aDocumentNumber;

		}

	//Methoden
	public int CompareTo(object obj)
		{
		if (obj.GetType() != GetType())
			{
			throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			}
		TMDNorm md = (obj as TMDNorm);
		// Ordinal compare of document numbers, so "10" sorts before "9" because '1' precedes '9';
		// a null number sorts first.
		return string.CompareOrdinal(_DocumentNumber, md._DocumentNumber);
		}
	}
}
