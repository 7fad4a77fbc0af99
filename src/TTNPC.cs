using UnityEngine;

/// <summary>
/// Marks an NPC on the travel map.
/// </summary>
public class TTNPC : MonoBehaviour
{
}
