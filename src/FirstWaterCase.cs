/*
 * Water case whose parameterless initialisation requests rank 9.
 */
using UnityEngine;

public class FirstWaterCase : WaterCase
{
	public override void InitCase(){
		InitCase(9);
	}
}
