using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records, once each and in the order met, the upgrades whose information the player has learned.
/// </summary>
public class LearningManager : MonoBehaviour
{
	public List<string> LearnedInfos = new List<string>();

	void Learn(string upgradeName){
		if (!LearnedInfos.Contains(upgradeName)){
			LearnedInfos.Add(upgradeName);
		}
	}

	public void BuildProtectedZone(){ Learn("protected zone"); }
	public void BuildValorisation(){ Learn("Valorisation"); }
	public void BuildMeander(){ Learn("meander"); }
	public void BuildHydroElectricity(){ Learn("HydroElectricity"); }
	public void BuildAmenagedRiver(){ Learn("Amenaged River"); }
	public void BuildImpactsReductions(){ Learn("Impacts reduction"); }
	public void BuildBioAgriculture(){ Learn("bio agriculture"); }
	public void BuildIntensiveAgriculture(){ Learn("intensive agriculture"); }
	public void BuildBufferStrips(){ Learn("buffer strips"); }
}
