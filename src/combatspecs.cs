using UnityEngine;

/// <summary>
/// What a fight holds: its grid, its foes, and the cells where the PCs and the foes start.
/// </summary>
public class combatspecs : MonoBehaviour
{
	public combatgrid grid;
	public GameObject[] foes = new GameObject[0];
	public gridcellscript[] pcstartcells = new gridcellscript[4];
	public gridcellscript[] foestartcells = new gridcellscript[0];
}
