using UnityEngine;

/// <summary>
/// Marks the water plane of a tile.
/// </summary>
public class FlowController : MonoBehaviour
{
}
