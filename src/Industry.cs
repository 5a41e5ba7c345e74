/*
 * Ground case whose parameterless initialisation loads statistics rank 3 from ValueBase.
 */
using UnityEngine;

public class Industry : GroundCase
{
	public override void InitCase(){
		InitCase(3);
	}
}
