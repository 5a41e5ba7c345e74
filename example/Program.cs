// The host's part: lays out one board line as Unity would load it, sends the engine's messages and
// plays a few moves, then prints what the tiles hold.
using UnityEngine;

// Start must come first: it sends Awake through the whole tree and then joins each of the three
// tiles to its line.
Scene scene = new Scene();
scene.Start();
// Buys upgrade 0 of rank 2, bio agriculture, for 3 of the 20 action points, leaving 17. Its −1
// economy, +2 environment and +2 quality on Agriculture's 6, 3 and −2 give economy 5, environment
// 5, quality 0 and quantity 10.
scene.Agriculture.UpgradeCase(0);
// The wetland starts disconnected; the tests show that Connection fills it to its normal stock of
// 60 and sets its state to NORMAL.
scene.Wetland.Connection();
scene.River.CurrentFlow = 60f;
scene.River.CurrentQuality = 75f;
scene.RiverWater.UpdateWaterLevel(scene.River.CurrentFlow);
// Runs 60 frames at the stub's fixed 0.02 s step, 1.2 s in all, which the tests find long enough
// for the plane and colour fades to end.
scene.Frames(60);

GroundCaseGUI labels = scene.Agriculture.GroundCaseGUIScript;
System.Console.WriteLine($"Agriculture labels: quality {labels.QualityChangeLabel.text}, economy {labels.EconomyLabel.text}, environment {labels.EnvironmentLabel.text}, quantity {labels.QuantityLabel.text}");
System.Console.WriteLine($"Action points: {scene.Total.ActionPoint}");
System.Console.WriteLine($"Learned: {string.Join(", ", scene.Learning.LearnedInfos)}");
System.Console.WriteLine($"Wetland: {scene.Wetland.MyEtat}, water plane at {scene.WetlandWater.WaterPlaneParent.transform.localPosition.y}");
System.Console.WriteLine($"River: water plane at {scene.RiverWater.WaterPlaneParent.transform.localPosition.y}, quality colour {scene.RiverWater.QualityPlan.renderer.material.color}");

/// <summary>
/// One board line as Unity would load it: an Agriculture tile, a wetland and the first river tile at
/// positions 0, 1 and 2, each position with a model per upgrade of the tile's rank.
/// </summary>
public class Scene
{
	public GameObject Board = new GameObject("Board");
	public TotalManager Total;
	public LearningManager Learning;
	public LineManager Line;
	public Agriculture Agriculture;
	public HumidZone Wetland;
	public CaseWaterManager WetlandWater;
	public FirstWaterCase River;
	public CaseWaterManager RiverWater;

	public Scene(){
		Total = Board.AddComponent<TotalManager>();
		Learning = Board.AddComponent<LearningManager>();
		Total.LearningManagerScript = Learning;
		// 20 is the baseline from which the tests count action points.
		Total.ActionPoint = 20;
		Total.TotalMaxFlowSupported = 120f;
		// The line must exist before Tile runs, because Tile hangs each position under it.
		Line = Child(Board, "Line").AddComponent<LineManager>();
		Line.TotalManagerScript = Total;

		GameObject agriculture = Tile(0, "Agriculture", 2);
		Agriculture = agriculture.AddComponent<Agriculture>();
		GroundCaseGUI gui = Agriculture.GroundCaseGUIScript = agriculture.AddComponent<GroundCaseGUI>();
		gui.QualityChangeLabel = Child(agriculture, "QualityChangeLabel").AddComponent<TextMesh>();
		gui.EconomyLabel = Child(agriculture, "EconomyLabel").AddComponent<TextMesh>();
		gui.EnvironmentLabel = Child(agriculture, "EnvironmentLabel").AddComponent<TextMesh>();
		gui.QuantityLabel = Child(agriculture, "QuantityLabel").AddComponent<TextMesh>();

		GameObject wetland = Tile(1, "Wetland", 1);
		Wetland = wetland.AddComponent<HumidZone>();
		WetlandWater = wetland.AddComponent<CaseWaterManager>();
		RemplissageManager fill = Wetland.RemplissageManagerScript = wetland.AddComponent<RemplissageManager>();
		fill.DisconnectedSign = Child(wetland, "DisconnectedSign");
		fill.FullSign = Child(wetland, "FullSign");
		fill.UpSign = Child(wetland, "UpSign");
		fill.EmptySign = Child(wetland, "EmptySign");
		fill.LowSign = Child(wetland, "LowSign");
		WaterPlane(wetland);

		GameObject river = Tile(2, "River", 9);
		River = river.AddComponent<FirstWaterCase>();
		River.first = true;
		RiverWater = river.AddComponent<CaseWaterManager>();
		// The tests' InitRiverMesh finds this MeshFilter through GetComponentInChildren.
		WaterPlane(river).AddComponent<MeshFilter>();
		GameObject quality = Child(river, "QualityPlane");
		quality.AddComponent<QualityPlanPicker>();
		// The Renderer carries the material whose colour the quality fade reads and writes.
		quality.AddComponent<Renderer>();
	}

	/// <summary>Unity's scene load, then the board's set-up calls.</summary>
	public void Start(){
		// The stub's AddComponent calls no Awake, so Awake is sent here to every component;
		// LineManager's Awake fills VisuelManagerScriptList by each PositionManager's Position.
		Board.BroadcastMessage("Awake");
		Wetland.InitCase(1);
		// These calls follow that broadcast, so the line's list is already filled.
		Agriculture.RecupAll();
		Wetland.RecupAll();
		River.RecupAll();
	}

	public void Frames(int count){
		for (int i = 0; i < count; i++){
			// Each frame runs Update on every component, including the iTween components that move
			// the planes and fade the colours.
			Board.BroadcastMessage("Update");
		}
	}

	public static GameObject Child(GameObject parent, string name){
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	GameObject Tile(int position, string name, int rank){
		GameObject holder = Child(Line.gameObject, "Position" + position);
		// LineManager uses this value as an index into an array sized by the line's child count,
		// so positions must stay below the number of positions.
		holder.AddComponent<PositionManager>().Position = position;
		holder.AddComponent<ChangeSelector>();
		VisuelManager visuel = holder.AddComponent<VisuelManager>();
		// The array is sized to every rank, so any rank index is valid. Only this tile's rank gets
		// a model; the others stay null, and VisuelManager skips them.
		visuel.RankModelList = new GameObject[ValueBase.CaseStatisticsList.Length];
		visuel.RankModelList[rank] = Child(holder, name + "Model");
		foreach (UpgradeModifications upgrade in ValueBase.CaseStatisticsList[rank].AvailableUpgrade){
			// Makes one hidden child per upgrade, in AvailableUpgrade order, so VisuelManager's
			// child i is the model of upgrade i.
			Child(visuel.RankModelList[rank], upgrade.UpgradeName).SetActive(false);
		}
		return Child(holder, name);
	}

	static GameObject WaterPlane(GameObject tile){
		GameObject parent = Child(tile, "WaterPlaneParent");
		parent.AddComponent<WaterPlaneSelector>();
		GameObject plane = Child(parent, "WaterPlane");
		plane.AddComponent<FlowController>();
		return plane;
	}
}
