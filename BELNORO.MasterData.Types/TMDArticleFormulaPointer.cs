/*
 * Links an article ID to an array of formula pointers and orders such links by article ID alone,
 * so arrays of them can be sorted with Array.Sort.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDArticleFormulaPointer : System.IComparable
	{
	private TMDFormulaPointer[]	_FormulaPointerList;
	private int					_ArticleID				;
	public TMDFormulaPointer[] FormulaPointerList
		{
		get	{return _FormulaPointerList	;}
		set {_FormulaPointerList = value;}
		}
	public int ArticleID
		{
		get	{return _ArticleID;}
		}
	//Konstruktoren
	public TMDArticleFormulaPointer() 
		{}
	public TMDArticleFormulaPointer(int aArticleID) 
		{
		_ArticleID = aArticleID;
		}

	//Methoden
	public int CompareTo(object obj)
		{
		// obj must be non-null and exactly this type; an instance of a subclass is rejected too.
		if (obj.GetType() != GetType())
			{
			throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
			}
		TMDArticleFormulaPointer md = (obj as TMDArticleFormulaPointer);
		return _ArticleID.CompareTo(md._ArticleID);
		}
	}	
}
