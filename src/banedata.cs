using UnityEngine;

/// <summary>
/// The name, description and icon of a bane or boon.
/// </summary>
public class banedata : ScriptableObject
{
	public string sbanename = string.Empty;
	public string sbanedescription = string.Empty;
	public Texture tbanepic;
}
