using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One cell of the combat grid: its terrain, who stands on it, its neighbours and what it is marked as.
/// </summary>
public class gridcellscript : MonoBehaviour
{
	public charactercombatmovement whosingrid;
	public Gridtypes thisgridtype = Gridtypes.Open;
	public List<gridcellscript> neighbours = new List<gridcellscript>();
	public bool bmoverange;
	public bool battackrange;
	public bool bmouseover;
	public int imovesteps;	//steps from the mover, while marked in its move range

	//open terrain that nobody stands on
	public bool bisopen
	{
		get { return thisgridtype == Gridtypes.Open && whosingrid == null; }
	}
}
