using UnityEngine;

/// <summary>
/// Information display of a wetland; it holds nothing yet.
/// </summary>
public class ZHCaseGUI : MonoBehaviour
{
}
