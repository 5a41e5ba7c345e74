/*
 * Ground case whose parameterless initialisation loads statistics rank 5 from ValueBase.
 */
using UnityEngine;

public class Airport : GroundCase
{
	public override void InitCase(){
		InitCase(5);
	}
}
