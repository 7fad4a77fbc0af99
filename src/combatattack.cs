using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An attack: its range in cells, its damage, the banes its clauses add to the target, and the move
/// it grants after it lands (attackmove), if any.
/// </summary>
[CreateAssetMenu(fileName = "Attack", menuName = "Powers/Attack", order = 1)]
public class combatattack : combatpower
{
	public combatmove attackmove;
	public bool buseinmelee = true;
	public int irange = 1;
	public int idamage = 1;
	public List<combatclauseaddbane> banelist = new List<combatclauseaddbane>();

	public override string powerinfo()
	{
		string sinfo = "Damage: " + idamage + "\nRange: " + irange + " cells";
		if (buseinmelee)
		{
			sinfo = sinfo + "\nCan be used in melee";
		}
		else
		{
			sinfo = sinfo + "\nRanged: blocked by melee threat";
		}
		return sinfo;
	}
}
