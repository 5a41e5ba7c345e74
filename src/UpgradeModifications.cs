using UnityEngine;

/// <summary>
/// One upgrade of a rank: its name and what it adds to the tile's scores, capacity and cost.
/// </summary>
public class UpgradeModifications{
	public string UpgradeName;
	public int EcoMod;
	public int EnvMod;
	public int QualMod;
	public int CostMod;
	public float QuantMod;

	public UpgradeModifications (string name, int eco, int env, int qual, int cost, float quant){
		UpgradeName=name;
		EcoMod=eco;
		EnvMod=env;
		QualMod=qual;
		CostMod=cost;
		QuantMod=quant;
	}
}
