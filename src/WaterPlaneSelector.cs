using UnityEngine;

/// <summary>
/// Marks the parent object of a tile's water plane.
/// </summary>
public class WaterPlaneSelector : MonoBehaviour
{
}
