/*
 * Wetland case that is either connected or disconnected and holds a current water stock. When
 * connected it uses the rank's full figures. When disconnected, GetStatisticsUnco applies
 * UnconnectedEnv, zero quality change and zero capacity. UpdateGUI compares the stock with the
 * normal and maximum levels to pick a state label and a RemplissageManager indicator, and passes
 * the stock to CaseWaterManager for the water plane.
 */
using UnityEngine;

public class HumidZone : GroundCase
{
	
	public float CurrentWaterQuantityStocked;
	public float NormalWaterQuantityStocked;
	
	public float MaxFillingSpeed;
	public float MaxDryingSpeed;
	public bool connected;

    public string MyEtat="NORMAL"; 
    /// <summary>
    /// UpdateGUI stores one of these by index: 0 at the normal level, 1 above normal, 2 below
    /// normal, 3 empty, 4 at capacity, and 5 disconnected.
    /// </summary>
    public static string[] EtatList= new string[]{"NORMAL", "STOCKE DE L'EAU", "RESTITUE DE L'EAU", "ASSÉCHÉE", "INONDÉE", "DECONNECTÉE"};

	public ZHCaseGUI ZHCaseGUIScript;
    public RemplissageManager RemplissageManagerScript;
    public CaseWaterManager CaseWaterManagerScript;
	/// <summary>
	/// After the base wiring, the line manager is asked to refresh its cases, and the statistics
	/// are loaded again.
	/// </summary>
	public override void RecupAll(){
		base.RecupAll();
		LineManagerScript.RecupCases();
		GetStatistics();
	}

    /// <summary>
    /// Registers this zone with CaseWaterManager so that water heights follow this zone's stock.
    /// </summary>
    public override void GetGUI(){
        if (CaseWaterManagerScript==null){
            CaseWaterManagerScript = GetComponent<CaseWaterManager>();
        }
        if (CaseWaterManagerScript!=null){
        	CaseWaterManagerScript.MyZH=this;
        }
    }
	public void NormalContenance(){
		CurrentWaterQuantityStocked = NormalWaterQuantityStocked;
	}
    /// <summary>
    /// GroundCase.GetStatistics loads capacity and cost again, then Case reloads the shared values
    /// and reapplies the upgrades.
    /// </summary>
    public override void GetStatistics(){
        //get CaseStatistics of UpgradeRank
        CaseStatistics CS = ValueBase.CaseStatisticsList[UpdateRank];
		
		MaxFillingSpeed = CS.FillingSpeed;
		MaxDryingSpeed = CS.DryingSpeed;
		NormalWaterQuantityStocked = CS.NormalWaterQuantityStocked;
		
		MaxWaterQuantityStocked = CS.Quant;
		Cost = CS.Cost;
        ForcedPositions = CS.ForcedPosition;
		
		//update varible with bonus
		TotalMaxWaterQuantityStocked = MaxWaterQuantityStocked;
		TotalCost = Cost;

        base.GetStatistics();

	}
	/// <summary>
	/// Reduced figures for a disconnected zone. UpgradeCase at the end still adds the active
	/// upgrades' bonuses, so totals such as capacity can come out above 0.
	/// </summary>
	public void GetStatisticsUnco(){
		CaseStatistics CS = ValueBase.CaseStatisticsList[UpdateRank];
		
		//get value from those caseStatistics
		Economy = CS.Eco;
		Environment = CS.UnconnectedEnv;
		WaterQualityChange = 0;
        MaxWaterQuantityStocked = 0;
        NormalWaterQuantityStocked=0;
        Cost = CS.Cost;
		montype=CS.monType;
		CaseName = CS.caseName;
		
		MaxFillingSpeed = CS.FillingSpeed;
		MaxDryingSpeed = CS.DryingSpeed;

		TotalEconomy = Economy;
		TotalEnvironment = Environment;
		TotalWaterQualityChange = WaterQualityChange;
		TotalMaxWaterQuantityStocked = MaxWaterQuantityStocked;
		TotalCost = Cost;
        UpgradeCase();

	}
	/// <summary>
	/// Disconnection is checked first. Full and empty use exact float equality. With a normal level
	/// of 20 and a capacity of 50: 35 gives index 1, 50 gives 4, 10 gives 2, 0 gives 3, and 20
	/// hides the indicator.
	/// </summary>
	public override void UpdateGUI(){
        if (CaseWaterManagerScript!=null){
            CaseWaterManagerScript.UpdateWaterLevel(CurrentWaterQuantityStocked);
        }
		if (RemplissageManagerScript != null){
			if (!connected){
                RemplissageManagerScript.IsDisconnected();
                MyEtat = EtatList[5];
			}else if (CurrentWaterQuantityStocked > NormalWaterQuantityStocked){
				if (CurrentWaterQuantityStocked == TotalMaxWaterQuantityStocked){
					RemplissageManagerScript.IsFull();
                    MyEtat = EtatList[4];
				} else {
					RemplissageManagerScript.LevelUp();
                    MyEtat = EtatList[1];
				}

			} else if (CurrentWaterQuantityStocked < NormalWaterQuantityStocked){
				if (CurrentWaterQuantityStocked == 0){
					RemplissageManagerScript.IsEmpty();
                    MyEtat = EtatList[3];

				} else {
					RemplissageManagerScript.LevelLow();
                    MyEtat = EtatList[2];
				}
			//if normal stuff. hide model
			} else{
				RemplissageManagerScript.Hide();
                MyEtat = EtatList[0];
            }
		}
	}

	/// <summary>
	/// Statistics are loaded before the refill so that the normal level matches the current rank.
	/// Only a zone coming from the disconnected state is reset to that level, so a connected one
	/// keeps its stock.
	/// </summary>
	public void Connection(){
		GetStatistics();
		if (!connected){
			NormalContenance();
		}
		connected = true;
        UpdateGUI();
	}

	public void Deconnection(){
		connected = false;
		GetStatisticsUnco();
        UpdateGUI();
	}
}
