using UnityEngine;

/// <summary>
/// A class, made from a fighting style and a movement style, with its own booster.
/// </summary>
[CreateAssetMenu(fileName = "Class", menuName = "Styles/Class", order = 3)]
public class combatclass : ScriptableObject
{
	public string classname = string.Empty;
	public string classdescription = string.Empty;
	public Sprite classsprite;
	public combatbooster classbooster;
	public cclass classval;
}
