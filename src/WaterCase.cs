using UnityEngine;

/// <summary>
/// River tile: its flow and quality (0 to 100) drive its CaseWaterManager.
/// </summary>
public class WaterCase : Case
{
	public bool first;
	public float CurrentFlow;
	public float CurrentQuality;

	public override void GetGUI(){
		CaseWaterManager CaseWaterManagerScript = GetComponent<CaseWaterManager>();
		if (CaseWaterManagerScript!=null){
			CaseWaterManagerScript.MyWaterCase=this;
		}
	}
}
