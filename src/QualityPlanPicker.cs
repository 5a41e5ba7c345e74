using UnityEngine;

/// <summary>
/// Marks the plane tinted by the river's quality.
/// </summary>
public class QualityPlanPicker : MonoBehaviour
{
}
