/*
 * Ground case that adds stored water capacity and cost to the Case figures. GetStatistics loads
 * capacity, cost and forced positions before delegating, and UpgradeCase adds QuantMod and CostMod
 * before the shared bonuses.
 */
using UnityEngine;

public class GroundCase : Case
{
	
	//Quantité d'eau traitée
	public float MaxWaterQuantityStocked;
    public GroundCaseGUI GroundCaseGUIScript;
    public int[] ForcedPositions;
    
    /// <summary>
    /// The labels come from a GroundCaseGUI on the same object. RecupAll fetches it.
    /// </summary>
    public override void GetGUI(){
        GroundCaseGUIScript = GetComponent<GroundCaseGUI>();
    }

    public override void UpdateGUI(){
        // Nothing is written while QualityChangeLabel is unset. The other three labels are assumed
        // to be set along with it.
        if (GroundCaseGUIScript.QualityChangeLabel!=null){
            GroundCaseGUIScript.QualityChangeLabel.text=TotalWaterQualityChange.ToString();
            GroundCaseGUIScript.EconomyLabel.text=TotalEconomy.ToString();
            GroundCaseGUIScript.EnvironmentLabel.text=TotalEnvironment.ToString();
            GroundCaseGUIScript.QuantityLabel.text=TotalMaxWaterQuantityStocked.ToString();
        }
    }


	/// <summary>
	/// A capacity of 10 with one active upgrade of QuantMod 5 gives 15. The base call comes last so
	/// that its UpdateGUI displays the new quantity.
	/// </summary>
	public override void UpgradeCase(){

		float QuantBonus = 0;
		int CostBonus = 0;
        
		CaseStatistics CS = ValueBase.CaseStatisticsList[UpdateRank];
            for (int i=0; i < upgradeList.Length; i++){
                //if upgrade at pos i is on then :
                if (upgradeList[i]){
                    UpgradeModifications Up = CS.AvailableUpgrade[i];

					QuantBonus += Up.QuantMod;
					CostBonus += Up.CostMod;
                }
            }
		TotalMaxWaterQuantityStocked = MaxWaterQuantityStocked + QuantBonus;
		TotalCost= Cost + CostBonus;
        base.UpgradeCase();
    }
    /// <summary>
    /// This runs before Case.GetStatistics, whose final UpgradeCase call reads
    /// MaxWaterQuantityStocked and Cost.
    /// </summary>
    public override void GetStatistics(){
        //get CaseStatistics of UpgradeRank
		CaseStatistics CS = ValueBase.CaseStatisticsList[UpdateRank];

		MaxWaterQuantityStocked = CS.Quant;
		Cost = CS.Cost;
        ForcedPositions = CS.ForcedPosition;
		
		//update varible with bonus
		TotalMaxWaterQuantityStocked= MaxWaterQuantityStocked;
		TotalCost= Cost;
		
        base.GetStatistics();
    }
}
