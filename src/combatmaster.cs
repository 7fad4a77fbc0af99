using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs a fight on "C1 Combat Master": places the combatants, and moves the turn through its actions
/// (move, attack, bonus move) and on to the next combatant, the PCs in order and then the foes,
/// round after round. managecombatgui shows the buttons for the action under way.
/// </summary>
public class combatmaster : MonoBehaviour
{
	public static bool bisincombat = false;
	public static bool bcombatcontrolson = false;
	public static bool ballattacksblocked = false;
	public static Combatphase cphase;

	[HideInInspector] public walkmaster walkscript;
	[HideInInspector] public universalgui guiscript;
	[HideInInspector] public PlayMakerFSM combatmasterFSM;

	public combatgrid currentcombatgrid;
	public charactercombatsheet currentcombatant;
	public PcActionTypes currentpcactiontype = PcActionTypes.None;
	public bool bsecondationbeingtaken;	//the turn's first action is done
	public combatmove lockedinmove;
	public combatattack lockedinattack;	//set once the attack has landed
	public combatbooster lockedinbooster;
	public combatmove currentmove;
	public combatattack currentattack;
	public combatbooster currentbooster;
	public int imovesleft;
	public combatpower[] attacksonbuttons = new combatpower[5];	//the powers on the attack/move buttons, by button
	public combatpower[] boostersonbuttons = new combatpower[5];
	public Buttontypes lastspecialbuttonpressed = Buttontypes.None;

	public List<charactercombatsheet> combatants = new List<charactercombatsheet>();
	private int icombatant;
	private GameObject oinventorypc;

	void Awake()
	{
		GameObject uman = GameObject.Find("U1");
		walkscript = uman.GetComponent<walkmaster>();
		guiscript = uman.GetComponent<universalgui>();
		combatmasterFSM = GetComponent<PlayMakerFSM>();
		bisincombat = bcombatcontrolson = ballattacksblocked = false;	//a new scene starts with no fight
	}

	public void begincombat(combatspecs thiscombat)
	{
		bisincombat = true;
		bcombatcontrolson = true;
		currentcombatgrid = thiscombat.grid;
		combatants.Clear();
		for (int i = 0; i < walkscript.ocombatpcs.Length && walkscript.ocombatpcs[i] != null; i++)
		{
			joincombat(walkscript.ocombatpcs[i], thiscombat.pcstartcells[i], true);
		}
		for (int i = 0; i < thiscombat.foes.Length; i++)
		{
			joincombat(thiscombat.foes[i], thiscombat.foestartcells[i], false);
		}
		updatethreat();
		icombatant = -1;
		nextturn();
	}

	private void joincombat(GameObject ocombatant, gridcellscript startcell, bool bispc)
	{
		ocombatant.SetActive(true);
		charactercombatsheet sheet = ocombatant.GetComponent<charactercombatsheet>();
		sheet.bispc = bispc;
		sheet.fillfromcharacter();
		placeoncell(ocombatant.GetComponent<charactercombatmovement>(), startcell);
		combatants.Add(sheet);
	}

	private void placeoncell(charactercombatmovement mover, gridcellscript cell)
	{
		if (mover.homegrid && mover.homegrid.whosingrid == mover)
		{
			mover.homegrid.whosingrid = null;
		}
		mover.homegrid = cell;
		cell.whosingrid = mover;
		mover.transform.position = cell.transform.position + new Vector3(0, 1, 0);
	}

	private void nextturn()
	{
		icombatant = (icombatant + 1) % combatants.Count;
		startturn(combatants[icombatant]);
	}

	private void startturn(charactercombatsheet combatant)
	{
		currentcombatant = combatant;
		currentpcactiontype = PcActionTypes.Move;
		cphase = Combatphase.ChooseMovement;
		bsecondationbeingtaken = false;
		lockedinmove = null;
		lockedinattack = null;
		lockedinbooster = null;
		currentmove = null;
		currentattack = null;
		currentbooster = null;
		combatant.bdodgingthreat = false;
		countdownbanes(combatant);
		currentcombatgrid.clearall();
		print("turn of " + combatant.characterscript.sname);
		//a PC's turn goes through selectpc, a foe's through activatenpc
		if (combatant.bispc)
		{
			walkmaster.oactivemover = combatant.gameObject;
			walkscript.selectpc(combatant.gameObject);
		}
		else
		{
			walkscript.activatenpc(combatant.gameObject);
		}
	}

	public void selectcombatpc(GameObject opc)
	{
		guiscript.pcguidetails();
		guiscript.refreshcharacterbanes(opc);
		guiscript.combatguiscript.setupcombatbuttons();
	}

	public void selectcombatnpctoact(GameObject onpc)
	{
		guiscript.npcguidetails();
		guiscript.refreshcharacterbanes(onpc);
		guiscript.combatguiscript.setupcombatbuttons();
	}

	//the number of cells the move allows
	public int setmove(combatmove thismove)
	{
		if (!thismove) return 0;
		return thismove.imovecells;
	}

	//a ranged attack is blocked while its user is threatened, unless the booster dodges threat
	public bool isattackcomboblocked(charactercombatsheet combatant, combatattack thisattack, combatbooster thisbooster)
	{
		if (!thisattack || thisattack.buseinmelee || !combatant.bisthreatened) return false;
		return !(thisbooster && thisbooster.bdodgethreat);
	}

	//a combatant is threatened next to a melee foe
	public void updatethreat()
	{
		foreach (charactercombatsheet combatant in combatants)
		{
			combatant.bisthreatened = false;
			foreach (gridcellscript cell in combatant.GetComponent<charactercombatmovement>().homegrid.neighbours)
			{
				if (cell.whosingrid == null) continue;
				charactercombatsheet other = cell.whosingrid.GetComponent<charactercombatsheet>();
				if (other.bispc != combatant.bispc && other.FoeType == FoeTypes.Melee)
				{
					combatant.bisthreatened = true;
				}
			}
		}
	}

	//moves the current combatant to a cell of its move range, spending the steps and locking the move in
	public void movecurrentcombatant(gridcellscript cell)
	{
		imovesleft -= cell.imovesteps;
		lockedinmove = currentmove;
		placeoncell(currentcombatant.GetComponent<charactercombatmovement>(), cell);
		updatethreat();
		currentcombatgrid.clearall();
		walkmaster.vfocus = cell.transform.position;
		if (imovesleft <= 0)
		{
			pcmoveisover();
		}
		else
		{
			guiscript.combatguiscript.setupcombatbuttons();
		}
	}

	public void pcmoveisover()
	{
		currentcombatgrid.clearall();
		lockedinmove = null;
		//the move (or an attack first's bonus move) may have been the first action
		actionover(currentpcactiontype == PcActionTypes.Move ? PcActionTypes.Attack : PcActionTypes.Move);
	}

	//the attack lands: the target loses hit points by its damage and takes the banes of the attack's and the booster's clauses
	public void attacktarget(charactercombatsheet target)
	{
		target.ihitpoints -= currentattack.idamage;
		print(currentcombatant.characterscript.sname + " hits " + target.characterscript.sname + " with " + currentattack.sname + " for " + currentattack.idamage);
		List<combatclauseaddbane> clauses = new List<combatclauseaddbane>(currentattack.banelist);
		if (currentbooster)
		{
			clauses.AddRange(currentbooster.banelist);
		}
		foreach (combatclauseaddbane clause in clauses)
		{
			foreach (combatbane thisbane in clause.addedbanes)
			{
				placebane(target, thisbane);
			}
		}
		lockedinattack = currentattack;
		lockedinbooster = currentbooster;
		if (target.bispc)
		{
			guiscript.refreshcharacterbanes(target.gameObject);
		}
		else
		{
			walkscript.selectnpc(target.gameObject);
		}
		attackisover();
	}

	//as the stat window tells: a bane the target resists is not placed, it removes the first bane on the target that it removes,
	//and it is upgraded when the target holds one of its upgrading banes; it keeps its rounds beside it
	public void placebane(charactercombatsheet target, combatbane thisbane)
	{
		foreach (banedata resisting in thisbane.resistantbanes)
		{
			if (System.Array.IndexOf(target.banelist, resisting) >= 0) return;
		}
		for (int i = 0; i < target.banelist.Length; i++)
		{
			if (target.banelist[i] != null && thisbane.removedbanes.Contains(target.banelist[i]))
			{
				target.banelist[i] = null;
				break;
			}
		}
		combatbane placed = thisbane;
		foreach (banedata upgrading in thisbane.upgradingbanes)
		{
			if (System.Array.IndexOf(target.banelist, upgrading) >= 0 && thisbane.upgradebanes.Count > 0)
			{
				placed = thisbane.upgradebanes[0] as combatbane;
			}
		}
		int islot = System.Array.IndexOf(target.banelist, null);
		if (islot < 0) return;
		target.banelist[islot] = placed;
		target.ibanedurations[islot] = placed.iduration;
		print(target.characterscript.sname + " gets " + placed.sbanename + " for " + placed.iduration + " rounds");
	}

	//the banes on a combatant count down at the start of its turns, and go at 0
	private void countdownbanes(charactercombatsheet combatant)
	{
		for (int i = 0; i < combatant.banelist.Length; i++)
		{
			if (combatant.banelist[i] == null) continue;
			combatant.ibanedurations[i]--;
			if (combatant.ibanedurations[i] <= 0)
			{
				combatant.banelist[i] = null;
			}
		}
	}

	public void attackisover()
	{
		currentcombatgrid.clearall();
		//a landed attack with an attackmove, or with a booster that has one, gives a bonus move
		if (lockedinattack && (currentattack.attackmove || (currentbooster && currentbooster.attackmove)))
		{
			lockedinattack = null;
			setaction(PcActionTypes.Bonusmove);
			return;
		}
		actionover(PcActionTypes.Move);
	}

	//after the first action the other one follows; after the second the turn passes on
	private void actionover(PcActionTypes otheraction)
	{
		if (!bsecondationbeingtaken)
		{
			bsecondationbeingtaken = true;
			setaction(otheraction);
			return;
		}
		nextturn();
	}

	public void setaction(PcActionTypes action)
	{
		currentpcactiontype = action;
		if (action == PcActionTypes.Move) cphase = Combatphase.ChooseMovement;
		if (action == PcActionTypes.Attack) cphase = Combatphase.ChooseAttack;
		if (action == PcActionTypes.Bonusmove) cphase = Combatphase.MoveAfterAttack;
		guiscript.combatguiscript.setupcombatbuttons();
	}

	//a copy of the PC's combat body stands in the scene while the gear is chosen
	public void spawncombatpcforinventory(basecharacterinfo pc, Transform tview)
	{
		Destroy(oinventorypc);
		foreach (GameObject opc in walkscript.ocombatpcs)
		{
			if (opc && opc.GetComponent<clickoncharacter>().characterscript == pc)
			{
				oinventorypc = Instantiate(opc);
				oinventorypc.transform.position = tview.position;
				oinventorypc.SetActive(true);
			}
		}
	}

	public void despawncombatpcforinventory(basecharacterinfo pc)
	{
		Destroy(oinventorypc);
	}
}
