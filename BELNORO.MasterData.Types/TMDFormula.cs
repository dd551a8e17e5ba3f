/*
 * Holds a formula as an int array of input variables and an untyped array of parts; no evaluation
 * happens here.
 */
namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDFormula  
	{
	private int[]	_InputVariables	;
	private object[]_Parts			;
	public int[] InputVariables
		{
		get {return _InputVariables	;}
		set {_InputVariables = value	;}
		}	
	public object[] Parts
		{
		get {return _Parts	;}
		set {_Parts = value	;}
		}	
	//Konstruktoren
	public TMDFormula() 
		{}

	}	
}
