/*
 * Holds an array of upgrade indices, which is set through its constructor.
 */
using UnityEngine;

public class IncompatibleUpgrades : MonoBehaviour
{
	public int[] Upgrades;
	
	public IncompatibleUpgrades (int[] upgrades){
		Upgrades = upgrades;
	}
}
