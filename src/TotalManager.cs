using UnityEngine;

/// <summary>
/// The board's shared state: the player's action points, the learning manager and the basin's largest flow.
/// </summary>
public class TotalManager : MonoBehaviour
{
	public int ActionPoint;
	public LearningManager LearningManagerScript;
	public float TotalMaxFlowSupported;
}
