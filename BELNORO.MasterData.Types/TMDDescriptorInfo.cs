/*
 * Pairs a descriptor caption with an array of value connections and orders instances by caption.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDDescriptorInfo : System.IComparable
	{
	private TMDValueConnection[]	_ValueConnectionList;
	private string					_Caption;
	public TMDValueConnection[] ValueConnectionList
		{
		get	{return _ValueConnectionList	;}
		set {_ValueConnectionList = value	;}
		}	
	public string Caption
		{
		get	{return _Caption	;}
		set {_Caption = value	;}
		}
	//Konstruktoren
	public TMDDescriptorInfo() 
		{}
	public TMDDescriptorInfo(string aCaption) 
		{
		_Caption = aCaption;
		}

	//Methoden
	public int CompareTo(object obj)
		{
		if (obj.GetType() != GetType())
			{
			throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			}
		TMDDescriptorInfo md = (obj as TMDDescriptorInfo);
		// Ordinal, case-sensitive comparison in which a null caption sorts before any non-null
		// one; ValueConnectionList is ignored.
		return string.CompareOrdinal(_Caption, md._Caption);
		}
	}	
}
