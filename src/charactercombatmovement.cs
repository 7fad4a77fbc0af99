using UnityEngine;

/// <summary>
/// Where a combatant stands on the grid, and its click script for the mouse.
/// </summary>
public class charactercombatmovement : MonoBehaviour
{
	public gridcellscript homegrid;
	public clickoncharacter thisclickscript;

	void Awake()
	{
		thisclickscript = GetComponent<clickoncharacter>();
	}
}
