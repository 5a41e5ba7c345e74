/*
 * Keeps one static table of tile statistics, indexed by rank number; each tile loads the row for
 * its rank. Ranks 0 to 6 use a shorter constructor, and ranks 1 and 7 to 9 a longer one with more
 * values. Each row's upgrade list fixes the upgrade indices that tiles, tests and the models under
 * a position all share.
 */
using UnityEngine;

/// <summary>
/// Statistics of every tile rank, read as ValueBase.CaseStatisticsList[UpdateRank].
/// </summary>
public class ValueBase
{
	/// <summary>
	/// Worked through the Agriculture row: economy 6, environment 3, quality −2, stock 10 and cost
	/// 4. Buying intensive agriculture gives 9, 1, −5 and a cost of 9. The jagged array lists the
	/// indices each upgrade excludes: bio and intensive exclude each other, and buffer strips
	/// exclude nothing. The tests read the wetland's 60f as its normal stock.
	/// </summary>
	public static CaseStatistics[] CaseStatisticsList = new CaseStatistics[]{
		//0 Others
		new CaseStatistics(1, 3, 0, 0f, 1, new UpgradeModifications[0], Case.TypeCase.OTHER, "Others", null, "", "", 0),
		//1 wetland
		new CaseStatistics(1, 8, 3, 4, 100f, 3, 10f, 5f, 60f, new UpgradeModifications[]{
			new UpgradeModifications("protected zone", 0, 3, 2, 4, 20f),
			new UpgradeModifications("Valorisation", 3, -1, 0, 3, 0f)},
			Case.TypeCase.ZH, "Wetland", null, "", "", 0),
		//2 Agriculture
		new CaseStatistics(6, 3, -2, 10f, 4, new UpgradeModifications[]{
			new UpgradeModifications("bio agriculture", -1, 2, 2, 3, 0f),
			new UpgradeModifications("intensive agriculture", 3, -2, -3, 5, 0f),
			new UpgradeModifications("buffer strips", 0, 1, 1, 2, 5f)},
			Case.TypeCase.HUMAN, "Agriculture", new int[][]{new int[]{1}, new int[]{0}, null}, "", "", 0),
		//3 Industry
		new CaseStatistics(8, 2, -4, 0f, 6, new UpgradeModifications[]{
			new UpgradeModifications("Impacts reduction", -1, 1, 3, 4, 0f)},
			Case.TypeCase.HUMAN, "Industry", null, "", "", 0),
		//4 Services
		new CaseStatistics(5, 3, -1, 0f, 3, new UpgradeModifications[]{
			new UpgradeModifications("Impacts reduction", -1, 1, 1, 2, 0f)},
			Case.TypeCase.HUMAN, "Services", null, "", "", 0),
		//5 Airport
		new CaseStatistics(7, 1, -3, 0f, 6, new UpgradeModifications[]{
			new UpgradeModifications("Impacts reduction", -1, 1, 2, 3, 0f)},
			Case.TypeCase.HUMAN, "Airport", null, "", "", 0),
		//6 Nuclear plant
		new CaseStatistics(9, 1, -2, 0f, 8, new UpgradeModifications[]{
			new UpgradeModifications("Impacts reduction", -2, 1, 2, 5, 0f)},
			Case.TypeCase.HUMAN, "Nuclear plant", null, "", "", 0),
		//7 river
		new CaseStatistics(1, 4, 4, 0, 0f, 0, 0f, 0f, 0f, new UpgradeModifications[0], Case.TypeCase.WATER, "River", null, "", "", 0),
		//8 river
		new CaseStatistics(2, 3, 3, 0, 0f, 0, 0f, 0f, 0f, new UpgradeModifications[0], Case.TypeCase.WATER, "River", null, "", "", 0),
		//9 first river tile
		new CaseStatistics(2, 4, 4, 1, 0f, 0, 0f, 0f, 0f, new UpgradeModifications[]{
			new UpgradeModifications("meander", -1, 3, 2, 4, 0f),
			new UpgradeModifications("Amenaged River", 2, -2, -1, 3, 0f),
			new UpgradeModifications("HydroElectricity", 4, -1, 0, 5, 0f)},
			Case.TypeCase.WATER, "River", new int[][]{new int[]{1}, new int[]{0}, null}, "", "", 0)
	};
}
