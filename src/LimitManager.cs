using UnityEngine;

/// <summary>
/// A tile's own range of water plane heights.
/// </summary>
public class LimitManager : MonoBehaviour
{
	public float MinHeight;
	public float MaxHeight;
}
