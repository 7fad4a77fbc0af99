using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A bane (or boon) placed on a combatant for a number of rounds, and how it interacts with the
/// banes already there. The lists come in pairs, each the other's view: resistant/resisted,
/// removed/removing, upgrading/upgraded, upgrade/upgradeable.
/// </summary>
[CreateAssetMenu(fileName = "Bane", menuName = "Powers/Bane", order = 5)]
public class combatbane : banedata
{
	public bool bisBoon;
	public string sbaneflav = string.Empty;
	public int iduration = 2;

	public List<banedata> resistantbanes = new List<banedata>();	//on the target, these stop this bane being placed
	public List<banedata> removedbanes = new List<banedata>();	//this bane removes the first of these it finds
	public List<banedata> upgradingbanes = new List<banedata>();	//on the target, these upgrade this bane
	public List<banedata> upgradebanes = new List<banedata>();	//what this bane upgrades to
	public List<banedata> resistedbanes = new List<banedata>();
	public List<banedata> removingbanes = new List<banedata>();
	public List<banedata> upgradedbanes = new List<banedata>();
	public List<banedata> upgradeablebanes = new List<banedata>();

	public string baneinfo()
	{
		string stype = bisBoon ? "Boon" : "Bane";
		return stype + ", lasts " + iduration + " rounds";
	}
}
