using UnityEngine;

/// <summary>
/// A wetland's fill sign: shows one sign for its state and hides the others; a null sign is passed over.
/// </summary>
public class RemplissageManager : MonoBehaviour
{
	public GameObject DisconnectedSign;
	public GameObject FullSign;
	public GameObject UpSign;
	public GameObject EmptySign;
	public GameObject LowSign;

	void Show(GameObject sign){
		foreach (GameObject s in new GameObject[]{DisconnectedSign, FullSign, UpSign, EmptySign, LowSign}){
			if (s != null){
				s.SetActive(s == sign);
			}
		}
	}

	public void IsDisconnected(){ Show(DisconnectedSign); }
	public void IsFull(){ Show(FullSign); }
	public void LevelUp(){ Show(UpSign); }
	public void IsEmpty(){ Show(EmptySign); }
	public void LevelLow(){ Show(LowSign); }
	public void Hide(){ Show(null); }
}
