using UnityEngine;

/// <summary>
/// Models of a position: one per rank (null where none), whose children are the rank's upgrade
/// models in AvailableUpgrade order.
/// </summary>
public class VisuelManager : MonoBehaviour
{
	public GameObject[] RankModelList = new GameObject[0];

	public void ChangeUpgradeVisualFree(int rank, bool[] list){
		if (rank < RankModelList.Length && RankModelList[rank] != null){
			for (int i=0; i < list.Length; i++){
				RankModelList[rank].transform.GetChild(i).gameObject.SetActive(list[i]);
			}
		}
	}

	public void ChangeUpgradeVisual(int rank, bool[] list){
		ChangeUpgradeVisualFree(rank, list);
	}
}
