/*
 * Addresses a variable within a formula by both a sub-group index and a variable index; both
 * indexes start at -1 and have no setters, so only the three-argument constructor changes them.
 */
namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDFormulaPointerSubGroup 
	{
	private int _IndexOfSubGroup= -1;//default ist -1
	private int _IndexOfVariable= -1;//default ist -1
	private TMDFormula _Formula;
		public TMDFormula Formula
		{
		get	{return _Formula;}
		}
	public int IndexOfSubGroup
		{
		get	{return _IndexOfSubGroup;}
		}
	public int IndexOfVariable
		{
		get	{return _IndexOfVariable;}
		}
	//Konstruktoren
	public TMDFormulaPointerSubGroup() 
		{}
	public TMDFormulaPointerSubGroup(int aIndexOfSubGroup, int aIndexOfVariable, TMDFormula aFormula) 
		{
		
		
		_Formula = aFormula;
		_IndexOfSubGroup = aIndexOfSubGroup;
		_IndexOfVariable = aIndexOfVariable;
		}
	}	
}
