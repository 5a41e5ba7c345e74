using UnityEngine;

/// <summary>
/// The upgrade selector of a position: the tile, its upgrade flags and its rank.
/// </summary>
public class ChangeSelector : MonoBehaviour
{
	public Case CaseScript;
	public bool[] UpdateChoice;
	public int oldUpdateRank;
}
