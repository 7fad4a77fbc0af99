using UnityEngine;

/// <summary>
/// A fighting style: half of a class. Holds its attacks and the weapon style it fights with.
/// </summary>
[CreateAssetMenu(fileName = "Fighting Style", menuName = "Styles/Fighting Style", order = 1)]
public class combatstyle : ScriptableObject
{
	public string sname = string.Empty;
	public string sshortdescript = string.Empty;
	public string sfulldescript = string.Empty;
	public Sprite spriteportrait;
	public combatattack[] attacks = new combatattack[4];
	public WeaponStyles weaponstyle;
}
