/*
 * Builds the whole demo scene in code, objects and assets alike. The helpers at the top make UI
 * objects with RectTransforms, plain objects with a layer and world position, and ScriptableObject
 * assets, which are all recorded in assets so that demohost can find them by name. build runs in a
 * fixed order: banes, fighting styles with their attacks, movement styles with their classes,
 * gear, the managers, the UI through buildui, the PCs, the NPCs, the combat grid, the FSM actions
 * and the demo panel. Later steps depend on earlier ones: buildui needs the universalgui and
 * walkmaster components, the demo panel is parented under the Canvas that buildui made, and the
 * NPCs take the first PC's travel body as their conversation actor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using PixelCrushers.DialogueSystem;

/// <summary>
/// The demo scene, built in code as the scene file would hold it: the managers, the UI that
/// universalgui and managecombatgui look up, four PCs, two NPCs, a combat grid, and small assets
/// (styles, classes, gear, banes). All art is blank placeholders.
/// </summary>
public static class demoscene
{
	/// <summary>
	/// Every asset made through asset&lt;T&gt;, in creation order; build empties it first so a
	/// reload does not duplicate entries.
	/// </summary>
	public static List<ScriptableObject> assets = new List<ScriptableObject>();

	#region helpers
	private static GameObject ui(string sname, Transform tparent, params Type[] components)
	{
		// A RectTransform always comes first, followed by the requested components.
		GameObject go = new GameObject(sname, new[] { typeof(RectTransform) }.Concat(components).ToArray());
		go.transform.SetParent(tparent);
		return go;
	}

	private static TextMeshProUGUI text(string sname, Transform tparent, string stext = "")
	{
		TextMeshProUGUI t = ui(sname, tparent, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
		t.text = stext;
		return t;
	}

	private static T ui<T>(string sname, Transform tparent) where T : Component
	{
		return ui(sname, tparent, typeof(T)).GetComponent<T>();
	}

	private static Button button(string sname, Transform tparent, Action onclick)
	{
		Button b = ui<Button>(sname, tparent);
		b.onClick.AddListener(onclick);
		return b;
	}

	/// <summary>
	/// Adds the Toggle to an existing object; the group is optional, and the listener receives the
	/// new on or off value.
	/// </summary>
	private static Toggle toggle(GameObject go, ToggleGroup group, Action<bool> onchange)
	{
		Toggle t = go.AddComponent<Toggle>();
		if (group) t.group = group;
		t.onValueChanged.AddListener(onchange);
		return t;
	}

	private static GameObject thing(string sname, Transform tparent, Vector3 vposition, int ilayer, params Type[] components)
	{
		GameObject go = new GameObject(sname, components);
		go.layer = ilayer;
		go.transform.SetParent(tparent);
		// Set after parenting, so the position is in world space whatever the parent is.
		go.transform.position = vposition;
		return go;
	}

	private static T asset<T>(string sname, Action<T> fields) where T : ScriptableObject, new()
	{
		// Created with its name and field initializer, then recorded in assets.
		T a = ScriptableObject.CreateInstance<T>(sname, fields);
		assets.Add(a);
		return a;
	}

	/// <summary>
	/// Sprites and textures carry only a name, which is what printscreen and show report.
	/// </summary>
	private static Sprite sprite(string sname) { return new Sprite { name = sname }; }
	private static Texture texture(string sname) { return new Texture { name = sname }; }

	private static T power<T>(string sname, string sdesc, Action<T> fields) where T : combatpower, new()
	{
		// Fields common to every power; the caller's fields run last. "Slash" gets icons named
		// Slash Icon and the flavour quote "Slash!" in quotes.
		return asset<T>(sname, p =>
		{
			p.sname = sname;
			p.sshortdesc = sdesc;
			p.sflavquote = "\"" + sname + "!\"";
			p.spriteicon = sprite(sname + " Icon");
			p.txicon = texture(sname + " Icon");
			fields(p);
		});
	}

	private static combatclauseaddbane clause(params combatbane[] banes)
	{
		// One asset per call, named from its banes; burn and slow give "Adds Burn and Slow".
		return asset<combatclauseaddbane>("Adds " + string.Join(" and ", banes.Select(b => b.sbanename)), c => c.addedbanes.AddRange(banes));
	}

	private static combatattack attack(string sname, bool bmelee, int irange, int idamage, combatmove attackmove, params combatbane[] banes)
	{
		// attack("Slash", true, 1, 3, null) gets the description Melee attack, 3 damage; a bane
		// clause is added only when banes are given.
		return power<combatattack>(sname, (bmelee ? "Melee" : "Ranged") + " attack, " + idamage + " damage", a =>
		{
			a.buseinmelee = bmelee;
			a.irange = irange;
			a.idamage = idamage;
			a.attackmove = attackmove;
			if (banes.Length > 0) a.banelist.Add(clause(banes));
		});
	}

	private static combatbooster booster(string sname, bool bdodge, params combatbane[] banes)
	{
		// Boosters deal no damage; the flag chooses between dodging a threat and boosting an
		// attack.
		return power<combatbooster>(sname, bdodge ? "Dodges threat" : "Boosts the attack", b =>
		{
			b.bdodgethreat = bdodge;
			b.idamage = 0;
			if (banes.Length > 0) b.banelist.Add(clause(banes));
		});
	}

	private static combatbane bane(string sname, string sdesc, int iduration)
	{
		return asset<combatbane>(sname, b =>
		{
			b.sbanename = sname;
			b.sbanedescription = sdesc;
			// "Burn" gives the flavour line Feel the burn.
			b.sbaneflav = "Feel the " + sname.ToLower() + ".";
			b.iduration = iduration;
			b.tbanepic = texture(sname + " Icon");
		});
	}

	private static wargear gear(string sname, equipmenttype etype, wargeartypes wtype, combatbooster first, combatbooster second = null)
	{
		// The model object is made inactive and kept on the asset as its wargear object.
		GameObject model = new GameObject(sname + " Model");
		model.SetActive(false);
		return asset<wargear>(sname, g =>
		{
			g.swargearname = string.Empty;
			g.txwargear = texture(sname + " Icon");
			g.thisequipmenttype = etype;
			g.thiswargeartype = wtype;
			g.firstbooster = first;
			g.secondbooster = second;
			g.wargearobject = model;
		});
	}

	private static armor armour(string sname, equipmenttype etype, combatbooster thisbooster)
	{
		return asset<armor>(sname, a =>
		{
			a.thisequipmenttype = etype;
			a.armorbooster = thisbooster;
		});
	}
	#endregion

	public static void build()
	{
		// Cleared before anything is created, so the list holds only this build's assets.
		assets.Clear();

		//banes, each interaction set from both sides
		combatbane burn = bane("Burn", "Takes fire damage each round.", 2);
		combatbane soaked = bane("Soaked", "Wet through: fire will not take.", 2);
		combatbane oiled = bane("Oiled", "Covered in oil.", 3);
		combatbane inferno = bane("Inferno", "Engulfed in flame.", 3);
		combatbane slow = bane("Slow", "Moves fewer cells.", 1);
		combatbane stun = bane("Stun", "Dazed by a blow.", 1);
		combatbane blessed = bane("Blessed", "Watched over.", 3);
		// Blessed is the only boon among the banes.
		blessed.bisBoon = true;
		// The four relations come in mirrored list pairs, one list on each bane: resistant and
		// resisted, removed and removing, upgrading and upgraded, upgrade and upgradeable. Burn
		// takes part in all four; slow, stun and blessed have no interactions.
		burn.resistantbanes.Add(soaked);
		soaked.resistedbanes.Add(burn);
		soaked.removedbanes.Add(burn);
		burn.removingbanes.Add(soaked);
		burn.upgradingbanes.Add(oiled);
		oiled.upgradedbanes.Add(burn);
		burn.upgradebanes.Add(inferno);
		inferno.upgradeablebanes.Add(burn);

		//fighting styles and their attacks
		combatmove stepback = power<combatmove>("Step Back", "Bonus move of 2 cells", m => m.imovecells = 2);
		// The index of each style matters: it is the column of the class table, the order of every
		// movement style's combo styles, and what pcfight picks. Fireball adds burn and slow in a
		// single clause.
		combatstyle[] fstyles = {
			fightingstyle("Sword and Shield", WeaponStyles.WeaponAndShield, attack("Slash", true, 1, 3, null), attack("Shield Bash", true, 1, 2, null, stun),
				attack("Hit and Run", true, 1, 2, stepback), attack("Thrown Dagger", false, 3, 1, null)),
			fightingstyle("Two-Handed", WeaponStyles.TwoHandedSwing, attack("Cleave", true, 1, 4, null), attack("Sweep", true, 1, 3, null, slow),
				attack("Overhead", true, 1, 5, null), attack("Hurl Axe", false, 3, 2, null)),
			fightingstyle("Bow and Arrow", WeaponStyles.BowArrow, attack("Quick Shot", false, 4, 2, null), attack("Aimed Shot", false, 5, 3, null),
				attack("Point Blank", true, 1, 1, null), attack("Oil Arrow", false, 4, 1, null, oiled)),
			fightingstyle("Pyromancy", WeaponStyles.Pyromancy, attack("Firebolt", false, 4, 3, null, burn), attack("Flame Touch", true, 1, 2, null, burn),
				attack("Steam Burst", false, 3, 1, null, soaked), attack("Fireball", false, 3, 2, null, burn, slow)),
		};

		//movement styles, each with its combo classes
		string[] smovestyles = { "Charge", "Stealth", "Faith", "Ward" };
		// Row is the movement style and column the fighting style, so classes[1, 2] is Ranger:
		// Stealth with Bow and Arrow.
		cclass[,] classes = {
			{ cclass.Warrior, cclass.Berserker, cclass.Grenadier, cclass.Warmage },
			{ cclass.Rogue, cclass.PhaseBlade, cclass.Ranger, cclass.Sorcerer },
			{ cclass.Paladin, cclass.Zealot, cclass.Seeker, cclass.Druid },
			{ cclass.Guardian, cclass.Wyrden, cclass.VoidSniper, cclass.Wizard },
		};
		movementstyle[] mstyles = new movementstyle[4];
		for (int m = 0; m < 4; m++)
		{
			string sstyle = smovestyles[m];
			// Names and cell counts pair by index: Walk 3, Dash 5, Step 1, Leap 4, Creep 2, giving
			// moves such as Charge Walk.
			string[] smoves = { "Walk", "Dash", "Step", "Leap", "Creep" };
			int[] icells = { 3, 5, 1, 4, 2 };
			combatmove[] moves = new combatmove[5];
			for (int i = 0; i < 5; i++)
			{
				moves[i] = power<combatmove>(sstyle + " " + smoves[i], "Moves " + icells[i] + " cells", mv => mv.imovecells = icells[i]);
			}
			// Only Leap reacts: in threatened cells it applies a clause that adds slow.
			moves[3].reactionclauselist.Add(clause(slow));
			moves[3].reactiongrids.Add(Gridtypes.Threatened);
			combatclass[] combos = new combatclass[4];
			for (int f = 0; f < 4; f++)
			{
				cclass thisclass = classes[m, f];
				combos[f] = asset<combatclass>(thisclass.ToString(), c =>
				{
					c.classname = thisclass.ToString();
					// Ranger reads Fights with Bow and Arrow and moves by Stealth.; its booster is
					// Ranger Focus.
					c.classdescription = "Fights with " + fstyles[f].sname + " and moves by " + sstyle + ".";
					c.classsprite = sprite(thisclass + " Sprite");
					c.classbooster = booster(thisclass + " Focus", false);
					c.classval = thisclass;
				});
			}
			// Every movement style holds all four fighting styles and its own row of classes in
			// the same order, so comboclass[f] is the class for combostyles[f].
			mstyles[m] = asset<movementstyle>(sstyle, s =>
			{
				s.sname = sstyle;
				s.sshortdescript = "Moves by " + sstyle.ToLower() + ".";
				s.sfulldescript = "The " + sstyle + " movement style: " + string.Join(", ", moves.Select(mv => mv.sname)) + ".";
				s.spriteportrait = sprite(sstyle + " Portrait");
				s.moves = moves;
				s.combostyles = fstyles;
				s.comboclass = combos;
			});
		}

		//gear
		wargear unarmed = gear("Unarmed", equipmenttype.Unarmed, wargeartypes.Weapon, booster("Fists", false));
		wargear sword = gear("Short Sword", equipmenttype.Melee, wargeartypes.Weapon, booster("Riposte", false), booster("Parry", false));
		wargear shield = gear("Tower Shield", equipmenttype.Melee, wargeartypes.Shield, booster("Shield Wall", false));
		wargear axe = gear("Great Axe", equipmenttype.Melee, wargeartypes.Weapon, booster("Rage", false));
		wargear bow = gear("Long Bow", equipmenttype.Archer, wargeartypes.Bow, booster("Steady Aim", false));
		wargear quiver = gear("Quiver", equipmenttype.Archer, wargeartypes.ArrowQuiver, booster("Quick Draw", false));
		wargear staff = gear("Fire Staff", equipmenttype.Mage, wargeartypes.Weapon, booster("Kindle", false, burn));
		wargear book = gear("Spell Book", equipmenttype.Mage, wargeartypes.Weapon, booster("Focus", false));
		wargear charm = gear("Lucky Charm", equipmenttype.Any, wargeartypes.Weapon, booster("Luck", false));
		wargear hilt = gear("Broken Hilt", equipmenttype.NA, wargeartypes.Weapon, booster("Nothing", false));
		armor rags = armour("Rags", equipmenttype.NA, booster("Threadbare", false));
		armor leather = armour("Leather Jerkin", equipmenttype.Any, booster("Tumble", true));
		armor plate = armour("Plate", equipmenttype.Melee, booster("Bulwark", false));
		armor robes = armour("Robes", equipmenttype.Mage, booster("Arcane Ward", false));
		armor scout = armour("Scout Leathers", equipmenttype.Archer, booster("Camouflage", false));

		//the managers
		GameObject u1 = new GameObject("U1", typeof(walkmaster), typeof(universalgui), typeof(modelmanager));
		walkmaster walkscript = u1.GetComponent<walkmaster>();
		universalgui gui = u1.GetComponent<universalgui>();
		modelmanager models = u1.GetComponent<modelmanager>();
		// Rags and Unarmed are the modelmanager's defaults.
		models.rags = rags;
		models.unarmed = unarmed;
		GameObject c1 = new GameObject("C1 Combat Master", typeof(combatmaster), typeof(managecombatgui), typeof(PlayMakerFSM));
		GameObject cameratarget = new GameObject("Camera Target", typeof(movecamera));
		// The camera is the first child of Camera Target, which demohost relies on to project
		// points.
		thing("Main Camera", cameratarget.transform, Vector3.zero, 0, typeof(Camera));
		GameObject view = thing("Initial Scene View", null, new Vector3(0, 0, 0), 0);
		// Ground on layer 10, a 100 by 1 by 100 box whose top face lies at height 0.
		thing("Ground", null, new Vector3(0, -0.5f, 0), 10, typeof(Collider)).GetComponent<Collider>().size = new Vector3(100, 1, 100);

		// Creates the Canvas that the demo panel below finds by name.
		buildui(gui, c1.GetComponent<managecombatgui>(), fstyles, mstyles);
		gui.allwargear = new[] { unarmed, sword, shield, axe, bow, quiver, staff, book, charm, hilt };
		gui.allarmor = new[] { rags, leather, plate, robes, scout };

		//the PCs: a data holder, a travel body and a combat body each
		walkscript.initialsceneview = view.transform;
		// Inferno is left out of the dialogue banes.
		walkscript.alldialoguebanes = new List<banedata> { burn, soaked, oiled, slow, stun, blessed };
		walkscript.alldialogueboosters = new List<combatbooster> { booster("Battle Cry", false), booster("Smoke Bomb", true) };
		string[] spcs = { "Aria", "Bram", "Cato", "Dane" };
		// Index 0, Aria, has no class, styles, gear or armour. Bram is a Warrior with sword,
		// shield and plate; Cato a Ranger with quiver, bow and leather; Dane a Warmage with staff,
		// book and robes.
		combatclass[] pcclasses = { null, mstyles[0].comboclass[0], mstyles[1].comboclass[2], mstyles[0].comboclass[3] };
		combatstyle[] pcfight = { null, fstyles[0], fstyles[2], fstyles[3] };
		movementstyle[] pcmove = { null, mstyles[0], mstyles[1], mstyles[0] };
		wargear[,] pcgear = { { null, null }, { sword, shield }, { quiver, bow }, { staff, book } };
		armor[] pcarmor = { null, plate, leather, robes };
		FoeTypes[] pcfoetypes = { FoeTypes.Melee, FoeTypes.Melee, FoeTypes.Ranged, FoeTypes.Ranged };
		for (int i = 0; i < 4; i++)
		{
			basecharacterinfo data = new GameObject(spcs[i] + " Data", typeof(basecharacterinfo)).GetComponent<basecharacterinfo>();
			// setcharacter turns Aria's nulls into the full name Aria and fighting style None.
			setcharacter(data, spcs[i], pcclasses[i], pcfight[i], pcmove[i], pcgear[i, 0], pcgear[i, 1], pcarmor[i]);
			data.modelscript = models;
			// Travel bodies stand in a row at x = -3, -1, 1 and 3, height 1, z -4, on layer 10.
			GameObject travel = thing(spcs[i], null, new Vector3(-3 + 2 * i, 1, -4), 10, typeof(Collider), typeof(clickoncharacter), typeof(TTPC), typeof(TtAnimation), typeof(Animator), typeof(PcDialogue), typeof(weaponpoints));
			travel.tag = "PC";
			travel.GetComponent<Collider>().size = new Vector3(1, 2, 1);
			// One data component is shared by the travel body, the combat body and, for Aria,
			// walkmaster.mainpc.
			travel.GetComponent<clickoncharacter>().characterscript = data;
			travel.GetComponent<TTPC>().characterscript = data;
			travel.GetComponent<PcDialogue>().overrideName = spcs[i];
			data.ttpcscript = travel.GetComponent<TTPC>();
			weaponpoints points = travel.GetComponent<weaponpoints>();
			// The weapon points are children placed at the body's own position.
			points.Righthandweapon = thing("Right Hand Point", travel.transform, travel.transform.position, 0).transform;
			points.Lefthandweapon = thing("Left Hand Point", travel.transform, travel.transform.position, 0).transform;
			points.Shield = thing("Shield Point", travel.transform, travel.transform.position, 0).transform;
			points.Bow = thing("Bow Point", travel.transform, travel.transform.position, 0).transform;
			points.Quiver = thing("Quiver Point", travel.transform, travel.transform.position, 0).transform;
			thing("Male Body", travel.transform, travel.transform.position, 0);
			// The female body starts inactive; the male one stays active.
			thing("Female Body", travel.transform, travel.transform.position, 0).SetActive(false);
			// The PC index is the same in ttravelpcs, ocombatpcs and the PC select buttons that
			// buildui made.
			walkscript.ttravelpcs[i] = travel.transform;

			// Combat body i sits at (20, 1, i), straight above its start cell, cells[0, i]; hit
			// points run from 10 for Aria to 13 for Dane, and the body stays hidden until combat.
			GameObject combatbody = combatant(spcs[i], spcs[i] + " Combat", new Vector3(20, 1, i), 10, data, pcfoetypes[i], 10 + i);
			combatbody.SetActive(false);
			walkscript.ocombatpcs[i] = combatbody;
		}
		walkscript.mainpc = walkscript.ttravelpcs[0].GetComponent<TTPC>().characterscript;

		//the NPCs: one body each, for travel and combat
		GameObject grub = npc("Grub", "Grub the Goblin", new Vector3(6, 1, 2), mstyles[0].comboclass[1], fstyles[1], mstyles[0], axe, FoeTypes.Melee, 12, walkscript.ttravelpcs[0]);
		GameObject vex = npc("Vex", "Vex the Bandit", new Vector3(9, 1, 4), mstyles[0].comboclass[2], fstyles[2], mstyles[0], bow, FoeTypes.Ranged, 8, walkscript.ttravelpcs[0]);

		//the combat grid: 6 by 4 cells, one a wall
		GameObject grid = thing("Combat Grid", null, new Vector3(20, 0, 0), 0, typeof(combatgrid));
		gridcellscript[,] cells = new gridcellscript[6, 4];
		for (int x = 0; x < 6; x++)
		{
			for (int z = 0; z < 4; z++)
			{
				// Cell x z stands at (20 + x, 0, z) on layer 13, giving 24 thin cells; only Cell 2
				// 0 is a wall.
				GameObject cell = thing("Cell " + x + " " + z, grid.transform, new Vector3(20 + x, 0, z), 13, typeof(Collider), typeof(gridcellscript));
				cell.GetComponent<Collider>().size = new Vector3(1, 0.2f, 1);
				cells[x, z] = cell.GetComponent<gridcellscript>();
			}
		}
		cells[2, 0].thisgridtype = Gridtypes.Wall;
		combatspecs specs = new GameObject("Combat Specs", typeof(combatspecs)).GetComponent<combatspecs>();
		specs.grid = grid.GetComponent<combatgrid>();
		specs.foes = new[] { grub, vex };
		// PC start cells fill column 0 in PC order, and foe start cells follow the order of foes:
		// Grub, then Vex.
		specs.pcstartcells = new[] { cells[0, 0], cells[0, 1], cells[0, 2], cells[0, 3] };
		specs.foestartcells = new[] { cells[1, 2], cells[5, 2] };
		combatmaster master = c1.GetComponent<combatmaster>();
		// Set directly, since printscreen reads the cells through this grid while in combat.
		master.currentcombatgrid = specs.grid;

		//the combat FSM's graph: the turn buttons' events switch the turn's action
		Dictionary<string, Action> fsmactions = c1.GetComponent<PlayMakerFSM>().Fsm.actions;
		fsmactions["Attack First"] = () => master.setaction(PcActionTypes.Attack);
		fsmactions["Move First"] = () => master.setaction(PcActionTypes.Move);
		fsmactions["Move Replace Attack"] = () => master.setaction(PcActionTypes.Move);

		//the demo buttons
		Transform tdemo = ui("Demo Panel", GameObject.Find("Canvas").transform).transform;
		GameObject info = ui("Demo Info", tdemo, typeof(getinfo));
		for (int i = 1; i <= 3; i++)
		{
			sendinfobox send = ui<sendinfobox>("Demo Button " + i, tdemo);
			// Buttons 1 to 3 carry values 1 to 3 and the text apples, all aimed at the Demo Info
			// object.
			send.buttonvalue = i;
			send.barry = " apples";
			send.otarget = info;
		}
		ui("Demo State", tdemo, typeof(whatstate));
		ui("Demo Who", tdemo, typeof(whoisactive));
	}

	//every panel and named child that universalgui and managecombatgui look up
	private static void buildui(universalgui gui, managecombatgui combatgui, combatstyle[] fstyles, movementstyle[] mstyles)
	{
		// The Canvas is a root object; printscreen reports its direct children as panels, and its
		// path strings stop just below it.
		Transform tcanvas = new GameObject("Canvas", typeof(RectTransform)).transform;

		GameObject infopanel = ui("Info Panel", tcanvas);
		text("Info Text", infopanel.transform, "Welcome to the road. Close this window to make your character.");
		// The info panel starts shown while the Info Button stays hidden.
		button("Info Close Button", infopanel.transform, gui.closeinfowindow);
		gui.InfoPanel = infopanel.transform as RectTransform;
		gui.InfoButton = button("Info Button", tcanvas, gui.openinfowindow).transform as RectTransform;
		gui.InfoButton.gameObject.SetActive(false);

		//class chooser: children 1 to 4 are its texts, by order
		Transform tclass = ui("Choose Class Panel", tcanvas).transform;
		// The title is child 0, so the four texts that follow must keep children 1 to 4; nothing
		// may be inserted before them.
		text("Choose Class Title", tclass, "Choose a fighting style and a movement style");
		text("Class Name Text", tclass);
		text("Class Description Text", tclass);
		text("Fighting Style Description Text", tclass);
		text("Movement Style Description Text", tclass);
		string[] skinds = { "Fighting", "Movement" };
		for (int k = 0; k < 2; k++)
		{
			ToggleGroup group = ui<ToggleGroup>(skinds[k] + " Style Group", tclass);
			for (int i = 1; i <= 4; i++)
			{
				// Fighting toggles get values 1 to 4 and movement toggles 5 to 8; the second
				// movement toggle is 2 + 4 = 6. The copy is needed because the loop variable is
				// shared by every lambda.
				int itoggle = i + 4 * k;
				GameObject stylepanel = ui(skinds[k] + " Style Toggle " + i, tclass);
				// This listener ignores the value, so it fires on turning off as well as on,
				// unlike the gender and bane toggles.
				toggle(stylepanel, group, bison => gui.clickclasstoggle(itoggle));
				ui(skinds[k] + " Style Background " + i, stylepanel.transform);
				GameObject off = ui(skinds[k] + " Style Image " + i, stylepanel.transform, typeof(Image));
				// The on image is nested inside the off image.
				ui(skinds[k] + " Style Image On " + i, off.transform, typeof(Image));
				text(skinds[k] + " Style Name " + i, stylepanel.transform);
				text(skinds[k] + " Style Description " + i, stylepanel.transform);
			}
		}
		Button acceptclass = button("Accept Class Button", tclass, gui.cliackacceptclass);
		text("Accept Class Text", acceptclass.transform, "Accept Class");
		ui("Accept Class Sprite", acceptclass.transform, typeof(Image));
		acceptclass.gameObject.SetActive(false);
		gui.ChooseClassPanel = tclass;
		gui.AcceptClassButton = acceptclass.transform;
		gui.fstyles = fstyles;
		gui.mstyles = mstyles;

		//gear chooser
		Transform tgear = ui("Choose Gear Panel", tcanvas).transform;
		text("Character Text", tgear);
		text("Summary Text", tgear);
		text("Movement Style Text", tgear);
		ui("Movement Class Image", ui("Movement Class Icon", tgear).transform, typeof(Image));
		text("Combat Style Text", tgear);
		ui("Combat Class Image", ui("Combat Class Icon", tgear).transform, typeof(Image));
		string[] sslots = { "Right Hand", "Left Hand", "Armor" };
		for (int i = 0; i < 3; i++)
		{
			// Slots sit at x 100, 180 and 260, y 100, each 64 by 64; the slot image shares the
			// slot's rect.
			Rect slotrect = new Rect(100 + 80 * i, 100, 64, 64);
			GameObject slot = ui("Equipment Slot " + sslots[i], tgear, typeof(Button));
			(slot.transform as RectTransform).rect = slotrect;
			(ui(sslots[i] + " Image", slot.transform, typeof(RawImage)).transform as RectTransform).rect = slotrect;
		}
		string[] sicons = { "Combat Power Icon", "Movement Power Icon", "Combat Booster" };
		foreach (string sicon in sicons)
		{
			for (int i = 1; i <= 4; i++)
			{
				// Three rows of four icons, each image inside a holder such as Combat Power Icon
				// 1.
				ui(sicon + " Image " + i, ui(sicon + " " + i, tgear).transform, typeof(RawImage));
			}
		}
		Transform tscroll = ui("Inventory Scroll Panel", tgear).transform;
		for (int i = 1; i <= 24; i++)
		{
			// Twenty-four inventory slots, each a panel holding a frame that holds an image.
			GameObject frame = ui("Draggable Frame " + i, ui("Draggable Inventory Panel " + i, tscroll).transform);
			ui("Draggable Image " + i, frame.transform, typeof(RawImage));
		}
		ToggleGroup gendergroup = ui<ToggleGroup>("Gender Group", tgear);
		for (int i = 1; i <= 2; i++)
		{
			// The per-iteration copy gives each lambda its own gender value.
			int igender = i;
			toggle(ui("Gender Toggle " + i, tgear), gendergroup, bison => { if (bison) gui.clickgendertoggle(igender); });
		}
		button("Back To Class Button", tgear, gui.clickbacktoclassselect);
		Button acceptgear = button("Accept Gear Button", tgear, gui.clickcharcreationdone);
		text("Accept Gear Text", acceptgear.transform, "Accept Gear");
		// The Accept Gear button starts hidden.
		acceptgear.gameObject.SetActive(false);
		gui.ChooseGearPanel = tgear as RectTransform;
		gui.AcceptGearButton = acceptgear.transform as RectTransform;

		//stat info window and its four sub panels
		Transform tstat = ui("Stat Info Panel", tcanvas).transform;
		text("Stat Info Title Text", tstat);
		ui("Stat Info Title Icon", tstat, typeof(RawImage));
		text("Stat Info Upper Left Text", tstat);
		text("Stat Info Lower Left Text", tstat);
		button("Stat Info Close Button", tstat, gui.closestatinfowindow);
		Transform tattack = ui("Stat Attack Panel", tstat).transform;
		text("Attack Stat Info Text", tattack);
		Transform tattackmove = ui("Attack Move Row", tattack).transform;
		ui("Attack Move Info Icon", tattackmove, typeof(RawImage));
		text("Attack Move Info Text", tattackmove);
		Transform tmove = ui("Stat Move Panel", tstat).transform;
		text("Move Stat Info Text", tmove);
		Transform tbane = ui("Stat Bane Panel", tstat).transform;
		text("Bane Stat Info Text", tbane);
		text("Bane Interactions Info Text", tbane);
		ToggleGroup banegroup = ui<ToggleGroup>("Bane Interaction Group", tbane);
		for (int i = 1; i <= 8; i++)
		{
			int itoggle = i;
			// The eight bane interaction toggles call the gui only when turned on.
			toggle(ui("Bane Interaction Toggle " + i, tbane), banegroup, bison => { if (bison) gui.clickbaneintertoggle(itoggle); });
		}
		Transform tclauses = ui("Stat Bane Clauses", tstat).transform;
		for (int i = 1; i <= 5; i++)
		{
			GameObject row = ui("Bane Clause " + i, tclauses);
			ui("Bane Clause Info Icon " + i, row.transform, typeof(RawImage));
			text("Bane Clause Info Text " + i, row.transform);
		}
		gui.StatInfoPanel = tstat as RectTransform;
		gui.Statattacksubtype = tattack as RectTransform;
		gui.Statmovesubtype = tmove as RectTransform;
		gui.Statbanesubtype = tbane as RectTransform;
		gui.Statbaneclauses = tclauses as RectTransform;

		Transform tturn = ui("Turn Order Panel", tcanvas).transform;
		text("Turn Order Text", tturn, "Turn order: the PCs in order, then the foes.");
		button("Turn Order Close Button", tturn, gui.closeturnorderinfo);
		// The turn order panel starts hidden.
		tturn.gameObject.SetActive(false);
		gui.TurnInfoPanel = tturn as RectTransform;

		//PC select toggles
		walkmaster walkscript = gui.GetComponent<walkmaster>();
		Transform trow = ui("PC Select Row", tcanvas).transform;
		ToggleGroup pcgroup = ui<ToggleGroup>("PC Select Group", trow);
		// Toggles 1 to 4 map in order to PCs 0 to 3; each handler receives the toggle's value.
		Action<bool>[] selects = { gui.selectpcone, gui.selectpctwo, gui.selectpcthree, gui.selectpcfour };
		for (int i = 0; i < 4; i++)
		{
			GameObject pcbutton = ui("PC Select Toggle " + (i + 1), trow);
			toggle(pcbutton, pcgroup, selects[i]);
			text("Name Text", pcbutton.transform);
			ui("Checkmark", ui("Background", pcbutton.transform, typeof(Image)).transform, typeof(Image));
			// The PC select toggles start hidden.
			pcbutton.SetActive(false);
			walkscript.opcbuttons[i] = pcbutton;
		}

		//character tooltips with their bane icons
		Transform tpctip = ui("PC Tooltip", tcanvas).transform;
		gui.PCporttrait = ui<Image>("PC Portrait", ui("PC Portrait Frame", tpctip).transform);
		gui.PCfullnametext = text("PC Name Text", tpctip);
		gui.PCinfotext = text("PC Info Text", tpctip);
		Transform tnpctip = ui("NPC Tooltip", tcanvas).transform;
		gui.NPCnametext = text("NPC Name Text", ui("NPC Name Box", tnpctip).transform);
		gui.NPCporttrait = ui<Image>("NPC Portrait", tnpctip);
		gui.NPCinfotext = text("NPC Info Text", tnpctip);
		// The NPC tooltip starts hidden while the PC tooltip stays shown; both get five bane
		// slots, all hidden.
		tnpctip.gameObject.SetActive(false);
		for (int i = 0; i < 5; i++)
		{
			gui.PCbanes[i] = ui("PC Bane " + (i + 1), tpctip).transform as RectTransform;
			ui("PC Bane Icon " + (i + 1), gui.PCbanes[i], typeof(RawImage));
			gui.PCbanes[i].gameObject.SetActive(false);
			gui.NPCbanes[i] = ui("NPC Bane " + (i + 1), tnpctip).transform as RectTransform;
			ui("NPC Bane Icon " + (i + 1), gui.NPCbanes[i], typeof(RawImage));
			gui.NPCbanes[i].gameObject.SetActive(false);
		}

		//the combat panel: NGUI labels, turn buttons, attack/move and booster toggles
		Transform tcombat = ui("Combat Panel", tcanvas).transform;
		combatgui.pcname = ui<UILabel>("PC Name Label", tcombat);
		combatgui.pcbox1 = ui<UILabel>("PC Box 1", tcombat);
		combatgui.pcbox2 = ui<UILabel>("PC Box 2", tcombat);
		combatgui.npcname = ui<UILabel>("NPC Name Label", tcombat);
		combatgui.npcdesc = ui<UILabel>("NPC Description Label", tcombat);
		combatgui.npcattack1 = ui<UILabel>("NPC Attack Label", tcombat);
		combatgui.pcportrait = ui<UITexture>("PC Portrait Texture", tcombat);
		combatgui.npcportrait = ui<UITexture>("NPC Portrait Texture", tcombat);
		combatgui.pclayout = ui<UISprite>("PC Layout", tcombat);
		combatgui.npclayout = ui<UISprite>("NPC Layout", tcombat);
		// Both layout sprites start disabled.
		combatgui.pclayout.enabled = false;
		combatgui.npclayout.enabled = false;
		combatgui.cancelicon = sprite("Cancel Icon");
		combatgui.TurnOverButton = turnbutton("Turn Over Button", tcombat);
		combatgui.AttackFirstButton = turnbutton("Attack First Button", tcombat);
		string[] spowerkinds = { "Attack Move", "Booster" };
		for (int k = 0; k < 2; k++)
		{
			ToggleGroup group = ui<ToggleGroup>(spowerkinds[k] + " Group", tcombat);
			for (int i = 0; i < 5; i++)
			{
				GameObject powerbutton = ui(spowerkinds[k] + " Button " + (i + 1), tcombat, typeof(rightclickturnbuttons));
				rightclickturnbuttons presser = powerbutton.GetComponent<rightclickturnbuttons>();
				// The first row is attack moves and the second boosters, each with index 0 to 4
				// and its Toggle change wired to OnToggle; all start hidden.
				presser.buttontype = k == 0 ? Buttontypes.Attack : Buttontypes.Booster;
				presser.ibutton = i;
				toggle(powerbutton, group, presser.OnToggle);
				ui(spowerkinds[k] + " Frame " + (i + 1), powerbutton.transform);
				GameObject icon = ui(spowerkinds[k] + " Icon " + (i + 1), powerbutton.transform, typeof(Image));
				ui(spowerkinds[k] + " Glow " + (i + 1), icon.transform, typeof(Image));
				powerbutton.SetActive(false);
				if (k == 0) combatgui.AttackMoveButtons[i] = powerbutton.transform as RectTransform;
				else combatgui.BoosterButtons[i] = powerbutton.transform as RectTransform;
			}
		}
	}

	private static RectTransform turnbutton(string sname, Transform tparent)
	{
		GameObject turn = ui(sname, tparent, typeof(rightclickturnbuttons));
		rightclickturnbuttons presser = turn.GetComponent<rightclickturnbuttons>();
		// The click goes to rightclickturnbuttons.OnClick; Turn Over Button gets a child named
		// Turn Over Text.
		turn.AddComponent<Button>().onClick.AddListener(presser.OnClick);
		text(sname.Replace("Button", "Text"), turn.transform);
		turn.SetActive(false);
		return turn.transform as RectTransform;
	}

	private static combatstyle fightingstyle(string sname, WeaponStyles style, params combatattack[] attacks)
	{
		return asset<combatstyle>(sname, s =>
		{
			s.sname = sname;
			s.sshortdescript = "Fights with " + sname.ToLower() + ".";
			// Pyromancy reads The Pyromancy fighting style: Firebolt, Flame Touch, Steam Burst,
			// Fireball.
			s.sfulldescript = "The " + sname + " fighting style: " + string.Join(", ", attacks.Select(a => a.sname)) + ".";
			s.spriteportrait = sprite(sname + " Portrait");
			s.attacks = attacks;
			s.weaponstyle = style;
		});
	}

	private static void setcharacter(basecharacterinfo data, string sname, combatclass cls, combatstyle fight, movementstyle move, wargear first, wargear second, armor worn)
	{
		data.sname = sname;
		// With no class the full name is just the name; with no fighting style the weapon style is
		// None.
		data.sfullname = sname + (cls ? " the " + cls.classname : string.Empty);
		data.scbasedescript = sname + " is ready for the road.";
		data.spportrait = sprite(sname + " Portrait");
		data.txpcportrait = texture(sname + " Portrait");
		data.CombatClass = cls;
		data.attackstyle = fight;
		data.movestyle = move;
		data.FightingStyle = fight ? fight.weaponstyle : WeaponStyles.None;
		data.wargear1 = first;
		data.wargear2 = second;
		data.currentarmor = worn;
	}

	//a body that can fight: its click script, combat sheet, grid movement and a hidden HUD
	private static GameObject combatant(string scharacter, string sname, Vector3 vposition, int ilayer, basecharacterinfo data, FoeTypes foetype, int ihitpoints)
	{
		// Every combatant gets the same melee defence 2, ranged defence 1 and accuracy 3; data may
		// be null, and npc sets it afterwards.
		GameObject body = thing(sname, null, vposition, ilayer, typeof(Collider), typeof(clickoncharacter), typeof(charactercombatsheet), typeof(charactercombatmovement));
		body.GetComponent<Collider>().size = new Vector3(1, 2, 1);
		body.GetComponent<clickoncharacter>().characterscript = data;
		charactercombatsheet sheet = body.GetComponent<charactercombatsheet>();
		sheet.characterscript = data;
		sheet.FoeType = foetype;
		sheet.ihitpoints = ihitpoints;
		sheet.imeleedefence = 2;
		sheet.irangeddefence = 1;
		sheet.iaccuracy = 3;
		// The HUD is a child of the body and starts hidden.
		GameObject hud = ui(scharacter + " HUD", body.transform);
		text(scharacter + " HUD Text", hud.transform);
		hud.SetActive(false);
		sheet.ocombathud = hud;
		return body;
	}

	private static GameObject npc(string sname, string sfull, Vector3 vposition, combatclass cls, combatstyle fight, movementstyle move, wargear weapon, FoeTypes foetype, int ihitpoints, Transform tactor)
	{
		// NPCs use layer 11, PCs layer 10; the body is both the travel and the combat body, so its
		// data is added afterwards and wired back into the click script and the sheet.
		GameObject body = combatant(sname, sname, vposition, 11, null, foetype, ihitpoints);
		basecharacterinfo data = body.AddComponent<basecharacterinfo>();
		setcharacter(data, sname, cls, fight, move, weapon, null, null);
		data.sfullname = sfull;
		data.scbasedescript = sfull + " blocks the road.";
		body.GetComponent<clickoncharacter>().characterscript = data;
		body.GetComponent<charactercombatsheet>().characterscript = data;
		body.AddComponent<TTNPC>();
		body.AddComponent<TtAnimation>();
		body.AddComponent<Animator>();
		ConversationTrigger trigger = body.AddComponent<ConversationTrigger>();
		// Grub's conversation is named Grub Greeting.
		trigger.conversation = sname + " Greeting";
		trigger.actor = tactor;
		trigger.conversant = body.transform;
		body.AddComponent<ontriggerconvoextra>();
		return body;
	}
}
