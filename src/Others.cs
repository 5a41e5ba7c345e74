/*
 * Ground case whose parameterless initialisation loads statistics rank 0 from ValueBase.
 */
using UnityEngine;

public class Others : GroundCase
{
	public override void InitCase(){
		InitCase(0);
	}
}
