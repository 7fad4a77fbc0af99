using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A clause that adds banes to whoever it hits.
/// </summary>
[CreateAssetMenu(fileName = "Add Bane Clause", menuName = "Powers/Add Bane Clause", order = 4)]
public class combatclauseaddbane : ScriptableObject
{
	public List<combatbane> addedbanes = new List<combatbane>();

	//one display line per bane added, and the banes themselves, index aligned
	public void inflictedbanesinfo(out string[] sbaneclauses, out banedata[] banes)
	{
		banes = addedbanes.ToArray();
		sbaneclauses = new string[banes.Length];
		for (int i = 0; i < banes.Length; i++)
		{
			sbaneclauses[i] = "inflicts " + addedbanes[i].sbanename + " for " + addedbanes[i].iduration + " rounds";
		}
	}
}
