using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Everything about a character that lasts between fights: names and texts, class and styles, gear,
/// boosters, and its base sheet of banes (basebanelist is the sheet's banelist).
/// </summary>
public class basecharacterinfo : characterbasesheet
{
	public string sname = string.Empty;
	public string sfullname = string.Empty;
	public string scbasedescript = string.Empty;
	public Sprite spportrait;
	public Texture txpcportrait;
	public combatclass CombatClass;
	public GameObject opcselectbutton;	//the PC select toggle, set by walkmaster
	public combatpower[] boosters = new combatpower[0];
	public modelmanager modelscript;
	public wargear wargear1;
	public wargear wargear2;
	public armor currentarmor;
	public combatstyle attackstyle;
	public movementstyle movestyle;
	public WeaponStyles FightingStyle = WeaponStyles.None;
	public TTPC ttpcscript;	//the travel PC; null for NPCs

	public banedata[] basebanelist
	{
		get { return banelist; }
	}

	void Awake()
	{
		refreshboosters();
	}

	public void newattackstyle(combatstyle newstyle)
	{
		attackstyle = newstyle;
		FightingStyle = newstyle.weaponstyle;
	}

	public void newmovestyle(movementstyle newstyle)
	{
		movestyle = newstyle;
	}

	public void newclass(combatclass newcombatclass)
	{
		CombatClass = newcombatclass;
		refreshboosters();
	}

	//the class booster, then the first booster of each wargear, then the armor's booster; empty ones are left out
	public void refreshboosters()
	{
		List<combatpower> newboosters = new List<combatpower>();
		if (CombatClass) newboosters.Add(CombatClass.classbooster);
		if (wargear1) newboosters.Add(wargear1.firstbooster);
		if (wargear2) newboosters.Add(wargear2.firstbooster);
		if (currentarmor) newboosters.Add(currentarmor.armorbooster);
		newboosters.RemoveAll(thisbooster => thisbooster == null);
		boosters = newboosters.ToArray();
	}
}
