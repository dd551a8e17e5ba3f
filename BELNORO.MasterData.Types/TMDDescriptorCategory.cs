/*
 * Named category that holds an array of descriptors and sorts categories by caption, ignoring
 * case.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDDescriptorCategory : System.IComparable
	{
	private TMDDescriptor[]	_DescriptorList	;
	private string			_Caption		;
	public TMDDescriptor[] DescriptorList
		{
		get	{return _DescriptorList	;}
		set {_DescriptorList = value;}
		}	
	public string Caption
		{
		get	{return _Caption	;}
		set {_Caption = value	;}
		}
	//Konstruktoren
	public TMDDescriptorCategory() 
		{}
	public TMDDescriptorCategory(string aCaption) 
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
		TMDDescriptorCategory md = (obj as TMDDescriptorCategory);
		// Both captions are upper-cased with the current culture, so "beton" and "Beton" compare
		// equal; both captions must be non-null.
		return _Caption.ToUpper().CompareTo(md._Caption.ToUpper());
		}
	}	
}
