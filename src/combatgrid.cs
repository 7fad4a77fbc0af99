using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The combat grid: its cells are its children, one unit apart. Marks move and attack ranges and
/// turns clicks on cells into moves and attacks for the current combatant.
/// </summary>
public class combatgrid : MonoBehaviour
{
	public List<gridcellscript> cells = new List<gridcellscript>();
	private combatmaster combatscript;

	void Awake()
	{
		combatscript = GameObject.Find("C1 Combat Master").GetComponent<combatmaster>();
		cells.Clear();
		for (int i = 0; i < transform.childCount; i++)
		{
			gridcellscript cell = transform.GetChild(i).GetComponent<gridcellscript>();
			if (cell) cells.Add(cell);
		}
		//neighbours are one step away along x or z
		foreach (gridcellscript cell in cells)
		{
			cell.neighbours.Clear();
			foreach (gridcellscript other in cells)
			{
				Vector3 vgap = other.transform.position - cell.transform.position;
				if (System.Math.Abs(System.Math.Abs(vgap.x) + System.Math.Abs(vgap.z) - 1) < 0.01f)
				{
					cell.neighbours.Add(other);
				}
			}
		}
	}

	//the cells within imaxsteps of the start, with their steps; with bopenonly only through open cells
	private Dictionary<gridcellscript, int> reach(gridcellscript start, int imaxsteps, bool bopenonly)
	{
		Dictionary<gridcellscript, int> steps = new Dictionary<gridcellscript, int>();
		Queue<gridcellscript> next = new Queue<gridcellscript>();
		steps[start] = 0;
		next.Enqueue(start);
		while (next.Count > 0)
		{
			gridcellscript cell = next.Dequeue();
			if (steps[cell] >= imaxsteps) continue;
			foreach (gridcellscript neighbour in cell.neighbours)
			{
				if (steps.ContainsKey(neighbour) || (bopenonly && !neighbour.bisopen)) continue;
				steps[neighbour] = steps[cell] + 1;
				next.Enqueue(neighbour);
			}
		}
		steps.Remove(start);
		return steps;
	}

	public void highlightmoverange(gridcellscript start, combatmove move, charactercombatmovement mover)
	{
		clearmoverangehighlight();
		if (!move || !start) return;
		foreach (KeyValuePair<gridcellscript, int> cellsteps in reach(start, combatscript.imovesleft, true))
		{
			cellsteps.Key.bmoverange = true;
			cellsteps.Key.imovesteps = cellsteps.Value;
		}
	}

	public void highlightattackrange(gridcellscript start, combatattack attack)
	{
		foreach (gridcellscript cell in cells)
		{
			cell.battackrange = false;
		}
		if (!attack || !start) return;
		foreach (gridcellscript cell in reach(start, attack.irange, false).Keys)
		{
			cell.battackrange = true;
		}
	}

	public void mouseovercell(bool bisover, gridcellscript cell)
	{
		if (cell) cell.bmouseover = bisover;
	}

	public void clearmoverangehighlight()
	{
		foreach (gridcellscript cell in cells)
		{
			cell.bmoverange = false;
		}
	}

	public void clearall()
	{
		foreach (gridcellscript cell in cells)
		{
			cell.bmoverange = false;
			cell.battackrange = false;
			cell.bmouseover = false;
		}
	}

	//a marked cell in the move action moves the combatant there; a foe's marked cell in the attack action is attacked
	public void cellclickedon(gridcellscript cell)
	{
		if (!combatmaster.bisincombat || !combatscript.currentcombatant) return;
		PcActionTypes action = combatscript.currentpcactiontype;
		if ((action == PcActionTypes.Move || action == PcActionTypes.Bonusmove) && cell.bmoverange)
		{
			combatscript.movecurrentcombatant(cell);
		}
		if (action == PcActionTypes.Attack && cell.battackrange && cell.whosingrid != null && !combatmaster.ballattacksblocked)
		{
			charactercombatsheet target = cell.whosingrid.GetComponent<charactercombatsheet>();
			if (target.bispc != combatscript.currentcombatant.bispc)
			{
				combatscript.attacktarget(target);
			}
		}
	}
}
