/*
 * Keeps a storage box's item counts as public integer fields, which the inspector or other scripts
 * can set; Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class StorageBox : MonoBehaviour {

//Ints for things, duh!	
	public int EnergyDrinks; 
	public int Fishes; 
	public int CFishes;
	public int EmptyCans; 
	public int FuelCans; 
	public int ElectronicModules; 
	public int Apples; 
	public int RawMeat;
	public int Steaks; 
	public int RadAway;
	
//yay start!
	public virtual void  Start (){
	
	}
	
//update!!!
	public virtual void  Update (){
	
	}

}
