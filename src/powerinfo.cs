using UnityEngine;

/// <summary>
/// The base of every power asset: the stat info window keeps the power it shows as one.
/// </summary>
public class powerinfo : ScriptableObject
{
}
