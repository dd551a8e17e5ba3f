/*
 * Serializable wrapper around an array of norms, with nothing beyond get and set.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDNormAdministration
	{
	private TMDNorm[] _NormList;
	public TMDNorm[] NormList
		{
		get	{return _NormList;}
		set {_NormList = value;}
		}	
	//Konstruktoren
	public TMDNormAdministration() 
		{}
	}
}
