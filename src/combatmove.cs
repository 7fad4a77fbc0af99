using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A move: how many cells it goes, and the clauses it sets off on the grids named beside them
/// (reactiongrids runs parallel to reactionclauselist).
/// </summary>
[CreateAssetMenu(fileName = "Move", menuName = "Powers/Move", order = 3)]
public class combatmove : combatpower
{
	public int imovecells = 3;
	public List<combatclauseaddbane> reactionclauselist = new List<combatclauseaddbane>();
	public List<Gridtypes> reactiongrids = new List<Gridtypes>();

	public override string powerinfo()
	{
		return "Moves up to " + imovecells + " cells";
	}
}
