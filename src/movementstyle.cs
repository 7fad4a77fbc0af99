using UnityEngine;

/// <summary>
/// A movement style: the other half of a class. moves[0] is the basic move. combostyles and
/// comboclass are index aligned: the fighting style at i with this style makes the class at i.
/// </summary>
[CreateAssetMenu(fileName = "Movement Style", menuName = "Styles/Movement Style", order = 2)]
public class movementstyle : ScriptableObject
{
	public string sname = string.Empty;
	public string sshortdescript = string.Empty;
	public string sfulldescript = string.Empty;
	public Sprite spriteportrait;
	public combatmove[] moves = new combatmove[5];
	public combatstyle[] combostyles = new combatstyle[4];
	public combatclass[] comboclass = new combatclass[4];
}
