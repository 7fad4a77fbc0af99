using UnityEngine;

/// <summary>
/// The base of everything a character can equip: wargear and armor.
/// </summary>
public class Equipment : ScriptableObject
{
}
