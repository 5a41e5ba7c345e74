/*
 * Ground case whose parameterless initialisation loads statistics rank 4 from ValueBase.
 */
using UnityEngine;

public class Services : GroundCase
{
	public override void InitCase(){
		InitCase(4);
	}
}
