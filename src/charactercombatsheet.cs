using UnityEngine;
using System.Collections.Generic;
using TMPro;

/// <summary>
/// A combatant's sheet for the fight: stats, banes with their rounds left (ibanedurations runs
/// parallel to banelist), its powers, threat, and its combat HUD.
/// </summary>
public class charactercombatsheet : MonoBehaviour
{
	public basecharacterinfo characterscript;
	public int ihitpoints = 10;
	public int ilevel = 1;
	public int imeleedefence;
	public int irangeddefence;
	public int iaccuracy;
	public int iaggro;
	public banedata[] banelist = new banedata[5];
	public int[] ibanedurations = new int[5];
	public combatpower[] moves = new combatpower[0];
	public combatpower[] attacks = new combatpower[0];
	public combatpower[] boosters = new combatpower[0];
	public bool bisthreatened;
	public bool bdodgingthreat;
	public FoeTypes FoeType;
	public WeaponStyles FightingStyle;
	public bool bispc;
	public GameObject ocombathud;

	//takes the powers and style from the character as the fight begins
	public void fillfromcharacter()
	{
		moves = new List<combatpower>(characterscript.movestyle.moves).ToArray();
		attacks = new List<combatpower>(characterscript.attackstyle.attacks).ToArray();
		boosters = new List<combatpower>(characterscript.boosters).ToArray();
		FightingStyle = characterscript.FightingStyle;
		bdodgingthreat = false;
	}

	//the hud shows at once; binstant is kept for the callers
	public void fadeincombathud(bool binstant)
	{
		if (!ocombathud) return;
		ocombathud.SetActive(true);
		TextMeshProUGUI hudtext = ocombathud.GetComponentInChildren<TextMeshProUGUI>();
		if (hudtext) hudtext.text = characterscript.sname + " HP " + ihitpoints;
	}

	public void fadeoutcombathud()
	{
		if (ocombathud) ocombathud.SetActive(false);
	}
}
