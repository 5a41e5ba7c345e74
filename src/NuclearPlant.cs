/*
 * Ground case whose parameterless initialisation loads statistics rank 6 from ValueBase.
 */
using UnityEngine;

public class NuclearPlant : GroundCase
{
	public override void InitCase(){
		InitCase(6);
	}
}
