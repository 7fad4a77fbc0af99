using UnityEngine;

/// <summary>
/// Marks a travel PC, the one walking the map, and links it to its character.
/// </summary>
public class TTPC : MonoBehaviour
{
	public basecharacterinfo characterscript;
}
