/*
 * Holds a catalog's name, a numeric database type and a Hashtable of groups, and orders catalogs
 * by name only.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDCatalog : System.IComparable
	{
	/// <summary>
	/// Untyped table: its key and value types depend on whoever fills it, and nothing here checks
	/// them.
	/// </summary>
	private System.Collections.Hashtable	_GroupList		;
	private int								_DatabaseType	;
	private string							_CatalogName	;
	public System.Collections.Hashtable GroupList
		{
		get	{return _GroupList	;}
		set {_GroupList = value	;}
		}	
	public int DatabaseType
		{
		get	{return _DatabaseType	;}
		set {_DatabaseType = value	;}
		}	
	public string CatalogName
		{
		get	{return _CatalogName	;}
		set {_CatalogName = value	;}
		}
	//Konstruktoren
	public TMDCatalog() 
		{}
	public TMDCatalog(int aDatabaseType, string aCatalogName) 
		{
		_DatabaseType=aDatabaseType;
		_CatalogName=aCatalogName;
		}

	//Methoden
	public int CompareTo(object obj)
		{
		if (obj.GetType() != GetType())
			{
			throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			}
		TMDCatalog md = (obj as TMDCatalog);
		// Culture-sensitive, case-sensitive comparison of names; DatabaseType and GroupList play
		// no part in the order.
		return _CatalogName.CompareTo(md._CatalogName);
		}
	}	

}
