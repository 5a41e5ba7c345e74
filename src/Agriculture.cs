/*
 * Ground case whose parameterless initialisation loads statistics rank 2 from ValueBase.
 */
using UnityEngine;

public class Agriculture : GroundCase
{
	public override void InitCase(){
		InitCase(2);
	}
}
