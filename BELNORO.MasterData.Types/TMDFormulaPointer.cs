/*
 * Points to one variable, by index, within a formula; the parameterless constructor leaves the
 * index at -1 and the formula null.
 */
namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDFormulaPointer 
	{
	private int _IndexOfVariable= -1;//default ist -1
	private TMDFormula _Formula;
	public TMDFormula Formula
		{
		get {return _Formula	;}
		}	
	public int IndexOfVariable
		{
		get	{return _IndexOfVariable;}
		}
	//Konstruktoren
	public TMDFormulaPointer() 
		{}
	public TMDFormulaPointer(int aIndexOfVariable, TMDFormula aFormula) 
		{
		
		_Formula = aFormula;
		_IndexOfVariable = aIndexOfVariable;
		}
	}	
}
