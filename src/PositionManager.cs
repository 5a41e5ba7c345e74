using UnityEngine;

/// <summary>
/// The grid position of the tile placed under this object.
/// </summary>
public class PositionManager : MonoBehaviour
{
	public int Position;
}
