using UnityEngine;

/// <summary>
/// One board line: gathers the VisuelManager of each of its positions, indexed by Position.
/// </summary>
public class LineManager : MonoBehaviour
{
	public TotalManager TotalManagerScript;
	public VisuelManager[] VisuelManagerScriptList = new VisuelManager[0];

	void Awake(){
		RecupCases();
	}

	public void RecupCases(){
		VisuelManagerScriptList = new VisuelManager[transform.childCount];
		for (int i=0; i < transform.childCount; i++){
			PositionManager P = transform.GetChild(i).GetComponent<PositionManager>();
			if (P != null){
				VisuelManagerScriptList[P.Position] = P.GetComponent<VisuelManager>();
			}
		}
	}
}
