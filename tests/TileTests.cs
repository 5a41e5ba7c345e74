/*
 * Checks tile set-up, joining each tile to the line and upgrade buying, removal and learning on
 * the example's board. It also builds loose ground tiles that belong to no line. Most tests start
 * from the baseline of 20 action points and trace the costs and score changes from the ValueBase
 * rows.
 */
using UnityEngine;

/// <summary>
/// Jobs 1 to 5 on the example's board line: tile set-up, joining a tile to its line, buying and
/// removing upgrades, free upgrades and learning infos.
/// </summary>
public class TileTests
{
	/// <summary>
	/// Each test gets its own instance, so every test starts from a freshly built scene.
	/// </summary>
	readonly Scene scene = new Scene();

	public TileTests(){
		scene.Start();
	}

	static T Ground<T>() where T : GroundCase, new(){
		GameObject tile = new GameObject(typeof(T).Name);
		T ground = tile.AddComponent<T>();
		ground.GroundCaseGUIScript = tile.AddComponent<GroundCaseGUI>();
		// Awake is sent to this object alone, because the stub's AddComponent does not call it.
		tile.SendMessage("Awake");
		return ground;
	}

	bool ModelShown(int position, int rank, int upgrade) =>
		scene.Line.VisuelManagerScriptList[position].RankModelList[rank].transform.GetChild(upgrade).gameObject.activeSelf;

	[Fact]
	public void AwakeLoadsEachTileClassRank(){
		Assert.Equal(0, Ground<Others>().UpdateRank);
		Assert.Equal(2, Ground<Agriculture>().UpdateRank);
		Assert.Equal(3, Ground<Industry>().UpdateRank);
		Assert.Equal(4, Ground<Services>().UpdateRank);
		Assert.Equal(5, Ground<Airport>().UpdateRank);
		Assert.Equal(6, Ground<NuclearPlant>().UpdateRank);
		Assert.Equal(9, scene.River.UpdateRank);
		Assert.Equal(10f, scene.Agriculture.TotalMaxWaterQuantityStocked);
		Assert.Equal(Case.TypeCase.WATER, scene.River.montype);
	}

	[Fact]
	public void InitCaseWithPresetUpgradesAddsTheirBonusesAndSkipsIndicesPastTheList(){
		Others tile = Ground<Others>();
		// Moves to rank 2 with preset index 2, buffer strips, and passes over 7. The totals become
		// stock 10+5=15, cost 4+2=6 and environment 3+1=4.
		tile.InitCase(2, new int[]{2, 7});
		Assert.Equal(new bool[]{false, false, true}, tile.upgradeList);
		Assert.Equal(15f, tile.TotalMaxWaterQuantityStocked);
		Assert.Equal(6, tile.TotalCost);
		Assert.Equal(4, tile.TotalEnvironment);
	}

	[Fact]
	public void RecupAllJoinsEachTileToItsLine(){
		Assert.Same(scene.Line, scene.Agriculture.LineManagerScript);
		Assert.Equal(new int[]{0, 1, 2}, new int[]{scene.Agriculture.GridPosition, scene.Wetland.GridPosition, scene.River.GridPosition});
		ChangeSelector selector = scene.Agriculture.ChangeSelectorScript;
		Assert.Same(scene.Agriculture, selector.CaseScript);
		Assert.Same(scene.Agriculture.upgradeList, selector.UpdateChoice);
		Assert.Equal(2, selector.oldUpdateRank);
		Assert.Same(scene.Wetland, scene.WetlandWater.MyZH);
		Assert.Same(scene.River, scene.RiverWater.MyWaterCase);
		Assert.Equal(3, scene.Line.VisuelManagerScriptList.Length);
		Assert.Equal(60f, scene.Wetland.NormalWaterQuantityStocked);
	}

	[Fact]
	public void BuyingChargesCostModAndRemovingChargesHalfRoundedToEven(){
		// Intensive agriculture costs 5, so 20 becomes 15. Economy becomes 6+3, environment 3−2
		// and quality −2−3, and the cost 4+5.
		scene.Agriculture.UpgradeCase(1);
		Assert.Equal(15, scene.Total.ActionPoint);
		Assert.True(scene.Agriculture.upgradeList[1]);
		Assert.True(ModelShown(0, 2, 1));
		Assert.Equal(new int[]{9, 1, -5}, new int[]{scene.Agriculture.TotalEconomy, scene.Agriculture.TotalEnvironment, scene.Agriculture.TotalWaterQualityChange});
		Assert.Equal(9, scene.Agriculture.TotalCost);

		// Removal charges half of 5, that is 2.5, rounded to even as 2, so 15 becomes 13.
		scene.Agriculture.UpgradeCase(1);
		Assert.Equal(13, scene.Total.ActionPoint);
		Assert.False(scene.Agriculture.upgradeList[1]);
		Assert.False(ModelShown(0, 2, 1));
		Assert.Equal(6, scene.Agriculture.TotalEconomy);
	}

	[Fact]
	public void AnIncompatibleUpgradeIsRefused(){
		// Bio costs 3 and leaves 17; intensive is in bio's exclusion list, so that call charges
		// nothing.
		scene.Agriculture.UpgradeCase(0);
		scene.Agriculture.UpgradeCase(1);
		Assert.Equal(new bool[]{true, false, false}, scene.Agriculture.upgradeList);
		Assert.Equal(17, scene.Total.ActionPoint);
	}

	[Fact]
	public void TooFewActionPointsBuyAndRemoveNothing(){
		scene.Agriculture.UpgradeCaseFree(new int[]{1});
		scene.Total.ActionPoint = 1;
		// Amenaged River costs 3, and removing intensive costs 2; with 1 point, neither goes
		// through.
		scene.River.UpgradeCase(1);
		scene.Agriculture.UpgradeCase(1);
		Assert.False(scene.River.upgradeList[1]);
		Assert.True(scene.Agriculture.upgradeList[1]);
		Assert.Equal(1, scene.Total.ActionPoint);
	}

	[Fact]
	public void AfterInitCaseToARankWithMoreUpgradesAnIndexPastTheKeptListBuysNothing(){
		Industry tile = Ground<Industry>();
		tile.LineManagerScript = scene.Line;
		// Industry's one-entry upgrade list is kept after moving to rank 2, so index 2 lies
		// outside it.
		tile.InitCase(2);
		tile.UpgradeCase(2);
		Assert.Single(tile.upgradeList);
		Assert.Equal(20, scene.Total.ActionPoint);
		Assert.Equal(6, tile.TotalEconomy);
	}

	[Fact]
	public void UpgradeCaseFreeSetsUpgradesWithoutChargingAndPassesOverIncompatibleOrOutOfRangeOnes(){
		// Index 1 is passed over because 0 excludes it, and 5 because it is out of range. Buffer
		// strips raise the stock label to 15, and nothing is learned.
		scene.Agriculture.UpgradeCaseFree(new int[]{0, 1, 2, 5});
		Assert.Equal(new bool[]{true, false, true}, scene.Agriculture.upgradeList);
		Assert.True(ModelShown(0, 2, 2));
		Assert.False(ModelShown(0, 2, 1));
		Assert.Equal(20, scene.Total.ActionPoint);
		Assert.Equal("15", scene.Agriculture.GroundCaseGUIScript.QuantityLabel.text);
		Assert.Empty(scene.Learning.LearnedInfos);
	}

	[Fact]
	public void BuyingANamedUpgradeRecordsItsInfoOnce(){
		// Buys meander, then buffer strips, then removes meander and buys it again; meander is
		// still recorded only once.
		scene.River.UpgradeCase(0);
		scene.Agriculture.UpgradeCase(2);
		scene.River.UpgradeCase(0);
		scene.River.UpgradeCase(0);
		Assert.Equal(new string[]{"meander", "buffer strips"}, scene.Learning.LearnedInfos);
	}
}
