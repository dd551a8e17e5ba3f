/*
 * Serializable container holding an array of descriptor categories next to a flat array of
 * descriptors; nothing here keeps the two arrays in step.
 */
using System;

namespace BELNORO.MasterData.Types 
{
[System.Serializable]
public class TMDDescriptorAdministration
	{
	private TMDDescriptorCategory[]	_DescriptorCategoryList	;
	private TMDDescriptor[]			_DescriptorList			;
	public TMDDescriptorCategory[] DescriptorCategoryList
		{
		get	{return _DescriptorCategoryList	;}
		set {_DescriptorCategoryList = value;}
		}	
	public TMDDescriptor[] DescriptorList
		{
		get	{return _DescriptorList	;}
		set {_DescriptorList = value	;}
		}
	//Konstruktoren
	public TMDDescriptorAdministration() 
		{}
	}	

}
