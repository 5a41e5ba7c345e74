/*
 * Plain record of one rank's figures, read by Case and its subclasses through
 * ValueBase.CaseStatisticsList. Two constructors serve ground cases, with or without forced
 * positions. Two serve water cases and also take the unconnected environment, the filling and
 * drying speeds and the normal stocked quantity. Fields that a constructor doesn't take keep their
 * defaults: 30 for UnconnectedEnv, zero for the speeds and null for ForcedPosition.
 */
using UnityEngine;

public class CaseStatistics{
	public int Eco;
	/// <summary>
	/// The 60 here is always overwritten, because every constructor assigns Env.
	/// </summary>
	public int Env = 60;
	/// <summary>
	/// Only the water constructors overwrite this. HumidZone.GetStatisticsUnco reads it as the
	/// disconnected environment value.
	/// </summary>
	public int UnconnectedEnv=30;
	public int Qual;

	/// <summary>
	/// Becomes MaxWaterQuantityStocked in GroundCase and HumidZone. The water constructors receive
	/// it as max.
	/// </summary>
	public float Quant;
	public int Cost;
	
	public float FillingSpeed;
	public float DryingSpeed;
	public float NormalWaterQuantityStocked;
	public Case.TypeCase monType;
	public UpgradeModifications[] AvailableUpgrade;
	public string caseName=string.Empty;
	/// <summary>
	/// Null unless one of the forcedPositions constructors is used. GroundCase copies it into
	/// ForcedPositions.
	/// </summary>
	public int[] ForcedPosition;
	/// <summary>
	/// Per upgrade index, the blocking indices. Case.UpgradeCase(int) and UpgradeCaseFree read it
	/// through their own copy.
	/// </summary>
	public int[][] IncompatibleUpgradesList;

	public string Description=string.Empty;
	public string InformationsSup=string.Empty;
	public int DisponibleAtPop;

	 //initialisation GroundCase
	public CaseStatistics (int eco, int env, int qual, float quant, int price, UpgradeModifications[] list, Case.TypeCase type, string name, int[][] incompatibleUpgrades, string description, string description2, int pop){
		// In this ground variant, FillingSpeed, DryingSpeed and NormalWaterQuantityStocked stay 0,
		// and UnconnectedEnv keeps 30.
		Eco=eco;
		Env=env;
		Qual=qual;
		Quant=quant;
		Cost=price;
		AvailableUpgrade=list;
		monType=type;
		caseName=name;
		IncompatibleUpgradesList=incompatibleUpgrades;
		Description=description;
		InformationsSup=description2;
		DisponibleAtPop=pop;
	}
	/// <summary>
	/// Same as the ground constructor above, plus the forced positions.
	/// </summary>
	public CaseStatistics (int eco, int env, int qual, float quant, int price, UpgradeModifications[] list, Case.TypeCase type, string name, int[] forcedPositions,int[][] incompatibleUpgrades, string description, string description2, int pop){
		Eco=eco;
		Env=env;
		Qual=qual;
		Quant=quant;
		Cost=price;
		AvailableUpgrade=list;
		monType=type;
		caseName=name;
		ForcedPosition=forcedPositions;
		IncompatibleUpgradesList=incompatibleUpgrades;
		Description=description;
		InformationsSup=description2;
		DisponibleAtPop=pop;
	}

	//initialisation water



	public CaseStatistics (int eco, int env,int uncoenv, int qual, float max, int price, 
		                   float fillspeed, float dryingspeed, float normal, UpgradeModifications[] list, Case.TypeCase type, string name, int[][] incompatibleUpgrades, string description, string description2, int pop){
		// This water variant also stores UnconnectedEnv and the fill, dry and normal-level values
		// that HumidZone reads. ForcedPosition stays null.
		Eco=eco;
		Env=env;
		UnconnectedEnv=uncoenv;
		Qual=qual;
		Quant=max;
		Cost=price;
		AvailableUpgrade=list;
		IncompatibleUpgradesList=incompatibleUpgrades;
		NormalWaterQuantityStocked=normal;
		FillingSpeed=fillspeed;
		DryingSpeed=dryingspeed;
		monType=type;
		caseName=name;
		Description=description;
		InformationsSup=description2;
		DisponibleAtPop=pop;
	}
	public CaseStatistics (int eco, int env,int uncoenv, int qual, float max, int price, 
		                   float fillspeed, float dryingspeed, float normal, UpgradeModifications[] list, Case.TypeCase type, string name, int[] forcedPositions, int[][] incompatibleUpgrades, string description, string description2, int pop){
		// Same as the water constructor above, plus the forced positions.
		Eco=eco;
		Env=env;
		UnconnectedEnv=uncoenv;
		Qual=qual;
		Quant=max;
		Cost=price;
		AvailableUpgrade=list;
		IncompatibleUpgradesList=incompatibleUpgrades;
		NormalWaterQuantityStocked=normal;
		FillingSpeed=fillspeed;
		DryingSpeed=dryingspeed;
		monType=type;
		caseName=name;
		ForcedPosition=forcedPositions;
		Description=description;
		InformationsSup=description2;
		DisponibleAtPop=pop;
	}
}
