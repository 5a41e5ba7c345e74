/*
 * Checks the water side of the example's board, driving the iTween stub with Update frames. Each
 * frame is 0.02 s, so 50 frames make one second. Results are read back from labels, sign flags,
 * plane heights, the material colour and mesh vertices.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Jobs 6 to 11 on the example's board line, driven with Update frames: labels, water stress,
/// wetland connection, water plane level, river quality tint and river mesh edges.
/// </summary>
public class WaterTests
{
	readonly Scene scene = new Scene();

	public WaterTests(){
		scene.Start();
	}

	string[] Labels(){
		GroundCaseGUI gui = scene.Agriculture.GroundCaseGUIScript;
		return new string[]{gui.QualityChangeLabel.text, gui.EconomyLabel.text, gui.EnvironmentLabel.text, gui.QuantityLabel.text};
	}

	string ShownSigns(){
		RemplissageManager fill = scene.Wetland.RemplissageManagerScript;
		GameObject[] signs = {fill.DisconnectedSign, fill.FullSign, fill.UpSign, fill.EmptySign, fill.LowSign};
		// Scene names each sign object after its field, so the string lists the active signs.
		return string.Join(",", signs.Where(s => s.activeSelf).Select(s => s.name));
	}

	static float Height(CaseWaterManager water) => water.WaterPlaneParent.transform.localPosition.y;

	/// <summary>
	/// Grey per channel: 50 gives 20/255 × 0.5, about 0.039.
	/// </summary>
	static float Grey(float quality) => 20/255f * quality/100f;

	[Fact]
	public void GroundLabelsShowTheTotalsAfterAnUpgrade(){
		scene.Agriculture.UpgradeCase(2);
		// The label order is quality, economy, environment, quantity: −2+1, 6, 3+1 and 10+5.
		Assert.Equal(new string[]{"-1", "6", "4", "15"}, Labels());
	}

	[Fact]
	public void WaterStressZeroesScoresAndSufficiencyOrNormalRestoresThemWithBonuses(){
		scene.Agriculture.UpgradeCase(2);
		// Water lack zeroes quality change and economy but keeps environment and quantity; water
		// excess zeroes only economy.
		scene.Agriculture.WaterLack(0.5f);
		Assert.Equal(new string[]{"0", "0", "4", "15"}, Labels());
		scene.Agriculture.WaterSufficiency();
		Assert.Equal(new string[]{"-1", "6", "4", "15"}, Labels());
		Assert.False(scene.Agriculture.Waterlack);
		scene.Agriculture.WaterMuch();
		Assert.Equal(new string[]{"-1", "0", "4", "15"}, Labels());
		Assert.True(scene.Agriculture.Watermuch);
		scene.Agriculture.WaterNormal();
		Assert.Equal("6", Labels()[1]);
		Assert.False(scene.Agriculture.Watermuch);
	}

	[Fact]
	public void ConnectionFillsTheWetlandToItsNormalLevelOnlyFromDisconnected(){
		Assert.Equal("DECONNECTÉE", scene.Wetland.MyEtat);
		Assert.Equal("DisconnectedSign", ShownSigns());
		scene.Wetland.Connection();
		Assert.Equal(60f, scene.Wetland.CurrentWaterQuantityStocked);
		Assert.Equal("NORMAL", scene.Wetland.MyEtat);
		Assert.Equal("", ShownSigns());
		// A second Connection while connected leaves 30 as it is; only a Connection after a
		// disconnect refills the stock to 60.
		scene.Wetland.CurrentWaterQuantityStocked = 30f;
		scene.Wetland.Connection();
		Assert.Equal(30f, scene.Wetland.CurrentWaterQuantityStocked);
		scene.Wetland.Deconnection();
		scene.Wetland.Connection();
		Assert.Equal(60f, scene.Wetland.CurrentWaterQuantityStocked);
		Assert.Equal("NORMAL", scene.Wetland.MyEtat);
	}

	[Fact]
	public void WetlandStateAndSignFollowTheStock(){
		scene.Wetland.Connection();
		// Each stock is set directly and followed by UpdateGUI, relative to the normal level of
		// 60.
		foreach ((float stock, string etat, string sign) in new[]{(80f, "STOCKE DE L'EAU", "UpSign"), (100f, "INONDÉE", "FullSign"),
				(30f, "RESTITUE DE L'EAU", "LowSign"), (0f, "ASSÉCHÉE", "EmptySign")}){
			scene.Wetland.CurrentWaterQuantityStocked = stock;
			scene.Wetland.UpdateGUI();
			Assert.Equal(etat, scene.Wetland.MyEtat);
			Assert.Equal(sign, ShownSigns());
		}
	}

	[Fact]
	public void DeconnectionGivesUnconnectedScores(){
		scene.Wetland.Connection();
		scene.Wetland.Deconnection();
		Assert.Equal(new int[]{3, 0}, new int[]{scene.Wetland.TotalEnvironment, scene.Wetland.TotalWaterQualityChange});
		Assert.Equal(0f, scene.Wetland.TotalMaxWaterQuantityStocked);
		Assert.Equal("DECONNECTÉE", scene.Wetland.MyEtat);
		Assert.Equal("DisconnectedSign", ShownSigns());
	}

	[Fact]
	public void WetlandPlaneFollowsItsStockOnlyWhileConnected(){
		scene.WetlandWater.UpdateWaterLevel(100f);
		scene.Frames(60);
		// While disconnected, the plane stays at 0 even after a flow of 100 and 60 frames.
		Assert.Equal(0f, Height(scene.WetlandWater));
		scene.Wetland.Connection();
		scene.Frames(60);
		// After Connection, the plane settles at −0.142 with no further UpdateWaterLevel call.
		Assert.Equal(-0.142f, Height(scene.WetlandWater), 0.0001f);
		scene.Wetland.TotalMaxWaterQuantityStocked = 0f;
		scene.WetlandWater.UpdateWaterLevel(0f);
		scene.Frames(60);
		Assert.Equal(-0.01f, Height(scene.WetlandWater), 0.0001f);
	}

	[Fact]
	public void RiverPlaneFollowsFlowWithinItsLimitRange(){
		LimitManager limit = scene.River.gameObject.AddComponent<LimitManager>();
		limit.MinHeight = -0.5f;
		limit.MaxHeight = -0.1f;
		// The LimitManager is added after Start, and a frame runs before the level call.
		scene.Frames(1);
		scene.RiverWater.UpdateWaterLevel(30f);
		scene.Frames(25);
		// After 0.5 s the plane is still moving, strictly between the end height and 0.
		Assert.InRange(Height(scene.RiverWater), -0.4f + 0.001f, -0.001f);
		scene.Frames(35);
		// 30 is a quarter of the scene's flow of 120, and −0.4 lies a quarter of the way from −0.5
		// to −0.1.
		Assert.Equal(-0.4f, Height(scene.RiverWater), 0.0001f);
	}

	[Fact]
	public void WithoutTweenOrInstantlyThePlaneAndColourAreSetAtOnce(){
		// With IsTween off, UpdateWaterLevel sets the height at once: 30 gives −0.2575, and 60
		// gives −0.175 when Instant is used.
		scene.RiverWater.IsTween = false;
		scene.RiverWater.UpdateWaterLevel(30f);
		Assert.Equal(-0.2575f, Height(scene.RiverWater), 0.0001f);
		// This frame comes first so that QualityPlan is found before the colour is set at once.
		scene.Frames(1);
		scene.River.CurrentQuality = 50f;
		scene.RiverWater.InstantUpdateWaterLevel(60f);
		Assert.Equal(-0.175f, Height(scene.RiverWater), 0.0001f);
		Assert.Equal(Grey(50f), scene.RiverWater.QualityPlan.renderer.material.color.r, 0.0001f);
		LimitManager limit = scene.RiverWater.LimitManagerScript = scene.River.gameObject.AddComponent<LimitManager>();
		limit.MinHeight = -0.5f;
		limit.MaxHeight = -0.1f;
		scene.RiverWater.InstantUpdateWaterLevel(30f);
		Assert.Equal(-0.4f, Height(scene.RiverWater), 0.0001f);
		// The loose pond has a plane directly under the tile and no WaterPlaneParent. That plane
		// itself moves to −0.175 for a stock of 50.
		GameObject pond = new GameObject("Pond");
		CaseWaterManager pondWater = pond.AddComponent<CaseWaterManager>();
		pondWater.MyZH = scene.Wetland;
		GameObject plane = Scene.Child(pond, "WaterPlane");
		plane.AddComponent<FlowController>();
		pondWater.InstantUpdateWaterLevel(50f);
		Assert.Equal(-0.175f, plane.transform.localPosition.y, 0.0001f);
	}

	[Fact]
	public void UpdateFindsTheQualityPlaneAndFadesItToTheRiverQuality(){
		scene.River.CurrentQuality = 100f;
		// One frame is enough to find the plane and give it the full-quality grey, about 0.078.
		scene.Frames(1);
		Assert.Equal(new Color(Grey(100f), Grey(100f), Grey(100f), 1f), scene.RiverWater.QualityPlan.renderer.material.color);
	}

	[Fact]
	public void UpdateWaterLevelFadesTheQualityUntilCanFadeQuality(){
		scene.Frames(1);
		scene.River.CurrentQuality = 50f;
		scene.RiverWater.UpdateWaterLevel(60f);
		scene.Frames(10);
		// 10 frames, 0.2 s, leave the fade running part of the way.
		Assert.True(scene.RiverWater.isQualityTweening);
		Assert.InRange(scene.RiverWater.QualityPlan.renderer.material.color.r, 0.0001f, Grey(50f) - 0.0001f);
		scene.Frames(50);
		Assert.False(scene.RiverWater.isQualityTweening);
		Assert.Equal(Grey(50f), scene.RiverWater.QualityPlan.renderer.material.color.r, 0.0001f);
		scene.RiverWater.QualityPlan.renderer.material.color = new Color(1f, 1f, 1f, 1f);
		// After the colour is forced to white, a second call followed by 60 frames brings it back
		// to the grey for 50.
		scene.RiverWater.UpdateWaterLevel(60f);
		scene.Frames(60);
		Assert.Equal(Grey(50f), scene.RiverWater.QualityPlan.renderer.material.color.r, 0.0001f);
	}

	MeshFilter InitRiverMesh(){
		MeshFilter filter = scene.River.GetComponentInChildren<MeshFilter>();
		// Six zeroed vertices; InitMesh makes one handle per vertex.
		filter.mesh.vertices = new Vector3[6];
		scene.RiverWater.WaterPlane = filter.gameObject;
		scene.RiverWater.InitMesh();
		Assert.Equal(6, scene.RiverWater.handleList.Length);
		return filter;
	}

	static void AssertHeights(float[] expected, Vector3[] vertices){
		Assert.Equal(expected.Length, vertices.Length);
		for (int i = 0; i < expected.Length; i++){
			Assert.Equal(expected[i], vertices[i].y, 0.001f);
		}
	}

	[Fact]
	public void SetVertexsMovesTheBackAndForwardEdgesOverTheFrames(){
		MeshFilter filter = InitRiverMesh();
		scene.RiverWater.SetVertexs(0.04f, 0.02f);
		scene.Frames(50);
		// After 1 s, vertex 1 has risen about a quarter of the way to 0.04.
		Assert.InRange(filter.mesh.vertices[1].y, 0.005f, 0.015f);
		scene.Frames(160);
		// After 4.2 s, vertices 1 and 3 hold the back height and vertices 4 and 5 the forward
		// height, while 0 and 2 stay at 0.
		AssertHeights(new float[]{0f, 0.04f, 0f, 0.04f, 0.02f, 0.02f}, filter.mesh.vertices);
	}

	[Fact]
	public void SetVertexs2MovesOnlyTheForwardEdgeAndResetMeshClearsTheMesh(){
		MeshFilter filter = InitRiverMesh();
		scene.RiverWater.SetVertexs2(0.03f);
		scene.Frames(160);
		AssertHeights(new float[]{0f, 0f, 0f, 0f, 0.03f, 0.03f}, filter.mesh.vertices);
		scene.RiverWater.ResetMesh();
		// ResetMesh leaves the mesh with no vertices.
		Assert.Empty(filter.mesh.vertices);
	}
}
