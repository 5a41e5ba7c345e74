using UnityEngine;

/// <summary>
/// Labels of a ground tile's totals.
/// </summary>
public class GroundCaseGUI : MonoBehaviour
{
	public TextMesh QualityChangeLabel;
	public TextMesh EconomyLabel;
	public TextMesh EnvironmentLabel;
	public TextMesh QuantityLabel;
}
