/*
 * Drives the combat screen's button bar and its hover and click info text for the active
 * character, using the combat state in combatmaster and the selection held in walkmaster.
 * setupcombatbuttons rebuilds the bar for the current action type (move, bonus move or attack). It
 * packs the combatant's non-null powers onto the first buttons, records each one in combatmaster's
 * attacksonbuttons or boostersonbuttons, and auto-presses the first usable button.
 * presscombatbutton then turns a press into combat state: the chosen move, attack or booster, the
 * highlighted grid range, or a state machine event. The mouseover and info-click handlers read
 * those same button arrays back by index to show a power's name and description, so they depend on
 * setupcombatbuttons having run for the current action.
 */
using UnityEngine;

public class managecombatgui : MonoBehaviour
{ 
	/// <summary>
	/// Set again in Start from this GameObject's combatmaster, so any value assigned in the
	/// Inspector is replaced at runtime.
	/// </summary>
	public combatmaster combatscript;
	
	//selected object panel info
	
	[HideInInspector]
	public UILabel pcname;
	
	/// <summary>
	/// Upper text box of the PC panel; the methods below write either a description or a name line
	/// here, and pcbox2 below gets the stats or the longer text.
	/// </summary>
	[HideInInspector]
	public UILabel pcbox1;
	
	[HideInInspector]
	public UILabel pcbox2;
	
	[HideInInspector]
	public UILabel npcname;
	
	[HideInInspector]
	public UILabel npcdesc;
	
	[HideInInspector]
	public UILabel npcattack1;
	
	[HideInInspector]
	public UITexture pcportrait;
	
	[HideInInspector]
	public UITexture npcportrait;
	
	[HideInInspector]
	public UISprite pclayout;
	
	[HideInInspector]
	public UISprite npclayout;

	/// <summary>
	/// Shared button that ends the current action; setupcombatbuttons sets its label and gives it
	/// the Phaseover type.
	/// </summary>
	public RectTransform TurnOverButton;
	/// <summary>
	/// Dual-purpose button that setupcombatbuttons retypes as AttackFirst, MoveFirst or MoveInstead
	/// depending on the action and the combatant's FoeType.
	/// </summary>
	public RectTransform AttackFirstButton;

	/// <summary>
	/// Button slot j shows the power stored at attacksonbuttons[j]; moves and attacks share these
	/// slots, so the number of non-null moves or attacks must not exceed this length or the packing
	/// loops throw IndexOutOfRangeException.
	/// </summary>
	public RectTransform[] AttackMoveButtons = new RectTransform[5];
	public RectTransform[] BoosterButtons = new RectTransform[5];
	/// <summary>
	/// Shown in place of a power's icon on any button disabled because a ranged power is blocked by
	/// melee threat.
	/// </summary>
	public Sprite cancelicon;

	[HideInInspector]
	public walkmaster walkscript;
	
	[HideInInspector]
	public universalgui guiscriptuniversal;

	// Use this for initialization        
	void Awake()
	{
		// Looks the shared GUI object up by name; if no object called U1 exists, walkscript and
		// guiscriptuniversal stay null and every handler that writes through guiscriptuniversal
		// will throw.
		GameObject uman = GameObject.Find("U1");

		if(uman)
		{
			walkscript = uman.GetComponent<walkmaster>();

			guiscriptuniversal = uman.GetComponent<universalgui>();
		}
	}
	
	// Use this for initialization
	void Start()
	{
		// Start runs after every Awake, so combatscript is not yet set while Awake runs.
		combatscript = GetComponent<combatmaster>();
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	/// <summary>
	/// A hover shows the power's details, and leaving the button puts the selected PC's normal
	/// details back in the same labels.
	/// </summary>
	public void powerbuttonmouseover(int ibutton, Buttontypes buttontype, bool bisover)
	{
		if(bisover)
		{
			pcpowerdetails(ibutton, buttontype);
		}
		else
		{
			pcguidetails(walkmaster.oselectedpc.GetComponent<charactercombatsheet>());
		}
	}
	
	/// <summary>
	/// bispc picks which panel and which selected character to use: the selected PC or the selected
	/// NPC from walkmaster. Hover-out restores that character's normal details.
	/// </summary>
	public void banemousover(banedata thisbane, bool bisover, bool bispc)
	{
		if(bisover)
		{
			if(bispc)
			{
				pcbanedetails(thisbane, walkmaster.oselectedpc.GetComponent<charactercombatsheet>());
			}
			else
			{
				npcbanedetails(thisbane, walkmaster.oselectednpc.GetComponent<charactercombatsheet>());
			}
		}
		else
		{
			if(bispc)
			{
				pcguidetails(walkmaster.oselectedpc.GetComponent<charactercombatsheet>());
			}
			else
			{
				npcguidetails(walkmaster.oselectednpc.GetComponent<charactercombatsheet>());
			}
		}
	}
	

	
	/// <summary>
	/// Fills the PC panel from the character's sheet. Both portrait and name come from
	/// characterscript; the live combat numbers come from the sheet itself.
	/// </summary>
	public void pcguidetails(charactercombatsheet currentpc)
	{
		basecharacterinfo playerdata = currentpc.characterscript;
		
		checkcharlayout(pclayout);
		
		pcportrait.mainTexture = playerdata.txpcportrait;

		pcname.text = playerdata.sname;

		pcbox1.text = playerdata.scbasedescript;

		// The blocked notice and the not-your-turn notice below depend on opposite results of the
		// same oselectedobject comparison, so at most one of them replaces the base description.
		if(walkmaster.oselectedobject == walkmaster.oactivemover && combatmaster.ballattacksblocked)
		{
			pcbox1.text = "[b]This Ranged attack is blocked by melee threat![/b]\n Use a booster that can dodge threat if you want to attack from here with a ranged attack.";
		}

		pcbox2.text = "Hit Points: "+currentpc.ihitpoints+" Level "+currentpc.ilevel+"\n Defence: \n Melee Defence: "+currentpc.imeleedefence+"\n Ranged Defence: "+currentpc.irangeddefence+" Accuracy: "+currentpc.iaccuracy+"\n Stealth/Challenge: "+currentpc.iaggro;
		
		if(walkmaster.oselectedobject != walkmaster.oactivemover)
		{
			pcbox1.text = "[b]Not their turn![/b] \n"+playerdata.scbasedescript;
		}
	}
	

	
	/// <summary>
	/// Same layout as pcguidetails for the NPC panel, with no turn or blocked notices. It also asks
	/// combatscript's guiscript to redraw the bane display for this NPC's GameObject.
	/// </summary>
	public void npcguidetails(charactercombatsheet currentnpc)
	{
		basecharacterinfo enemydata = currentnpc.characterscript;
		
		checkcharlayout(npclayout);
		
		npcportrait.mainTexture = enemydata.txpcportrait;

		npcname.text = enemydata.sname;

		npcdesc.text = enemydata.scbasedescript;

		npcattack1.text = "Hit Points: "+currentnpc.ihitpoints+" Level "+currentnpc.ilevel+" \n Melee Defence: "+currentnpc.imeleedefence+" Ranged Defence: "+currentnpc.irangeddefence+" \n Accuracy: "+currentnpc.iaccuracy;
	
		// Goes through combatscript.guiscript, so combatscript must already be set; before Start
		// runs it has not been.
		combatscript.guiscript.refreshcharacterbanes(currentnpc.gameObject);
    }
    
    
    
    /// <summary>
    /// Makes a hidden panel background visible the first time details are written into it; if it is
    /// already enabled, nothing changes.
    /// </summary>
    public void checkcharlayout(UISprite layouttocheck)
    {
		if(layouttocheck.enabled != true)
		{
			layouttocheck.enabled = true;
		}
    }
 

	
	/// <summary>
	/// Finds the remaining duration of a bane by its position: banelist and ibanedurations are read
	/// as parallel lists with a shared index.
	/// </summary>
	public void pcbanedetails(banedata thisbane, charactercombatsheet thispc)
	{
		string sduration = string.Empty;
		
		int icount = 0;
		
		// Example: banelist [A, B] with ibanedurations [3, 2], hovering B gives "B 2 rounds left".
		// If the bane appears twice, the last match wins. If it is absent, sduration stays empty
		// and only the name is shown.
		foreach(banedata chkbane in thispc.banelist)
		{
			if(chkbane == thisbane)
			{
				sduration = " "+thispc.ibanedurations[icount]+" rounds left";
			}
			icount++;
		}
		pcbox1.text = thisbane.sbanename+sduration;
		pcbox2.text = thisbane.sbanedescription;
	}
	
	/// <summary>
	/// Same lookup as pcbanedetails, written into the NPC panel's description and attack labels
	/// instead.
	/// </summary>
	public void npcbanedetails(banedata thisbane, charactercombatsheet thisnpc)
	{
		string sduration = string.Empty;
		
		int icount = 0;
		
		foreach(banedata chkbane in thisnpc.banelist)
		{
			if(chkbane == thisbane)
			{
				sduration = " "+thisnpc.ibanedurations[icount]+" rounds left";
			}
			icount++;
		}
		npcdesc.text = thisbane.sbanename+sduration;
		npcattack1.text = thisbane.sbanedescription;
	}
	
	
	/// <summary>
	/// Resolves which power sits on a hovered button from the combat phase and button type, then
	/// writes it into the PC panel. Buttons that carry no power fall back to fixed help text.
	/// </summary>
	public void pcpowerdetails(int ibutton, Buttontypes buttontype)
	{
		Combatphase cphase = combatmaster.cphase;
		
		combatpower cpower = null;
		
		// In the movement phases, moves are read from attacksonbuttons because move buttons share
		// that array with attacks. A booster button here resolves to nothing, and no text changes.
		if(cphase == Combatphase.ChooseMovement || cphase == Combatphase.MoveAfterAttack)
		{
			if(buttontype == Buttontypes.Attack || buttontype == Buttontypes.Move)
			{
				cpower = combatscript.attacksonbuttons[ibutton];
			}
		}
		if(cphase == Combatphase.ChooseAttack)
		{
			if(buttontype == Buttontypes.Attack)
			{
				cpower = combatscript.attacksonbuttons[ibutton];
			}
			if(buttontype == Buttontypes.Booster)
			{
				cpower = combatscript.boostersonbuttons[ibutton];
			}
		}

		// The fixed help texts below match turnbuttonmouseover's, but they go into this panel's
		// UILabels instead of guiscriptuniversal.
		if(cpower != null)
		{
			pcbox1.text = cpower.sname+"\n "+cpower.sshortdesc;
			pcbox2.text = cpower.sflavquote;
		}
		else
		{
			if(buttontype == Buttontypes.AttackFirst)
			{
				pcbox1.text = "Attack Before Moving";
				pcbox2.text = "Melee characters can make their attact action before their move action if they choose to.";
			}
			
			if(buttontype == Buttontypes.Phaseover)
			{
				pcbox1.text = "End this action";
				pcbox2.text = "This will end your current action, and possibly your turn.";
			}
			
			if(buttontype == Buttontypes.MoveFirst)
			{
				pcbox1.text = "Move before Attacking";
				pcbox2.text = "Melee characters can make their attact action before their move action, or vice versa.";
			}
			
			if(buttontype == Buttontypes.MoveInstead)
			{
				pcbox1.text = "Extra Move";
				pcbox2.text = "Forgo your attack to take an extra move action.";
			}
		}
	}

	/// <summary>
	/// Attack and move buttons share one handler; this wrapper and the booster one below only fix
	/// the bisbooster flag for the button's event.
	/// </summary>
	public void combatattackmovemouseover(int iindex)
	{
		combatpowermouseover(false,iindex);
	}

	public void combatboostermouseover(int iindex)
	{
		combatpowermouseover(true,iindex);
	}

	/// <summary>
	/// Looks up the power under the pointer and writes its name and short description into the
	/// universal GUI. In ChooseAttack and ChooseMovement the button index reads attacksonbuttons.
	/// In MoveAfterAttack the index is ignored and the follow-up move attached to the current
	/// attack, or else to the current booster, is shown.
	/// </summary>
	public void combatpowermouseover(bool bisbooster, int iindex)
	{
		combatpower cpower = null;

		if(bisbooster)
		{
			cpower = combatscript.boostersonbuttons[iindex];
		}
		else
		{
			if(combatmaster.cphase == Combatphase.ChooseAttack)
			{
				cpower = combatscript.attacksonbuttons[iindex];
			}
			else if(combatmaster.cphase == Combatphase.ChooseMovement)
			{
				cpower = combatscript.attacksonbuttons[iindex];
			}
			else if(combatmaster.cphase == Combatphase.MoveAfterAttack)
			{
				if(combatscript.currentattack.attackmove)
				{
					cpower = combatscript.currentattack.attackmove;
				}
				else
				{
					cpower =	combatscript.currentbooster.attackmove;
				}
			}
		}

		if(cpower != null)
		{
			guiscriptuniversal.PCfullnametext.text = cpower.sname;
			guiscriptuniversal.PCinfotext.text = cpower.sshortdesc;

			// A threatened combatant whose booster does not dodge threat cannot use ranged
			// attacks, so the description is replaced with the blocked notice.
			if(combatscript.currentcombatant.bisthreatened && !combatscript.currentcombatant.bdodgingthreat)
			{
				combatattack thisattack = cpower as combatattack;

				// The is check comes first, so a power that is not a combatattack, such as a move
				// or booster, never reaches the buseinmelee read through the null cast.
				if(cpower is combatattack && !thisattack.buseinmelee)
				{
					guiscriptuniversal.PCinfotext.text = "[b]This Ranged attack is blocked by melee threat from a nearby combatant![/b]\n You'll have to use a booster that can dodge threat if you want to attack from here with a ranged attack.";
				}
			}
		}
	}

	/// <summary>
	/// Each button type matches at most one branch; any other type leaves the universal GUI text
	/// unchanged.
	/// </summary>
	public void turnbuttonmouseover(Buttontypes buttontype)
	{
		if(buttontype == Buttontypes.AttackFirst)
		{
			guiscriptuniversal.PCfullnametext.text = "Attack Before Moving";
			guiscriptuniversal.PCinfotext.text = "Melee characters can make their attact action before their move action if they choose to.";
		}
		
		if(buttontype == Buttontypes.Phaseover)
		{
			guiscriptuniversal.PCfullnametext.text = "End this action";
			guiscriptuniversal.PCinfotext.text = "This will end your current action, and possibly your turn.";
		}
		
		if(buttontype == Buttontypes.MoveFirst)
		{
			guiscriptuniversal.PCfullnametext.text = "Move before Attacking";
			guiscriptuniversal.PCinfotext.text = "Melee characters can make their attact action before their move action, or vice versa.";
		}
		
		if(buttontype == Buttontypes.MoveInstead)
		{
			guiscriptuniversal.PCfullnametext.text = "Extra Move";
			guiscriptuniversal.PCinfotext.text = "Forgo your attack to take an extra move action.";
		}
	}

	/// <summary>
	/// Clicking a power opens its stat window instead of hover text; the power lookup is identical
	/// to combatpowermouseover's.
	/// </summary>
	public void combatattackmoveinfoclick(int iindex)
	{
		combatpowerinfoclick(false, iindex);
	}

	public void combatboosterinfoclick(int iindex)
	{
		combatpowerinfoclick(true, iindex);
	}

	/// <summary>
	/// Only opens the stat window when the lookup finds a power, so clicks in other phases, or on
	/// empty slots, do nothing.
	/// </summary>
	private void combatpowerinfoclick(bool bisbooster, int iindex)
	{
		combatpower cpower = null;
		
		if(bisbooster)
		{
			cpower = combatscript.boostersonbuttons[iindex];
		}
		else
		{
			if(combatmaster.cphase == Combatphase.ChooseAttack)
			{
				cpower = combatscript.attacksonbuttons[iindex];
			}
			else if(combatmaster.cphase == Combatphase.ChooseMovement)
			{
				cpower = combatscript.attacksonbuttons[iindex];
			}
			else if(combatmaster.cphase == Combatphase.MoveAfterAttack)
			{
				if(combatscript.currentattack.attackmove)
				{
					cpower = combatscript.currentattack.attackmove;
				}
				else
				{
					cpower = combatscript.currentbooster.attackmove;
				}
			}
		}
		
		if(cpower != null)
		{
			guiscriptuniversal.setupstatwindow(cpower);
		}
	}
	
	/// <summary>
	/// Resets the bar to nothing: both power arrays are emptied and every button is hidden.
	/// setupcombatbuttons calls this first so no button or power from a previous combatant or
	/// action survives.
	/// </summary>
	public void clearcombatbuttons()
	{
		// Array.Clear sets each entry to null, and the later loops rely on that to treat a slot as
		// empty.
		System.Array.Clear(combatscript.attacksonbuttons, 0, combatscript.attacksonbuttons.Length);
		System.Array.Clear(combatscript.boostersonbuttons, 0, combatscript.boostersonbuttons.Length);
		TurnOverButton.gameObject.SetActive(false);
		AttackFirstButton.gameObject.SetActive(false);

		foreach(RectTransform thisb in AttackMoveButtons)
		{
			thisb.gameObject.SetActive(false);
		}

		foreach(RectTransform thisb in BoosterButtons)
		{
			thisb.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Rebuilds the bar for combatscript.currentpcactiontype, but only when the selected object is
	/// the one whose turn it is. For anyone else, the bar stays cleared.
	/// </summary>
	public void setupcombatbuttons()
	{
		clearcombatbuttons();

		print("setupcombatbuttons firing, current pc action type: "+combatscript.currentpcactiontype
		      +" active thingies: "+walkmaster.oselectedobject+walkmaster.oactivemover);

		// Each of the three action-type blocks below first shows the end-action button and then
		// fills and auto-presses buttons.
		if(walkmaster.oselectedobject == walkmaster.oactivemover)
		{
			if(combatscript.currentpcactiontype == PcActionTypes.Move)
			{
				TurnOverButton.gameObject.SetActive(true);
				TurnOverButton.GetComponent<rightclickturnbuttons>().buttontype = Buttontypes.Phaseover;

				TurnOverButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "Move Complete";

				// Attack First is offered only to melee combatants taking their first action with
				// no move locked in.
				if(combatscript.currentcombatant.FoeType == FoeTypes.Melee && 
				   !combatscript.bsecondationbeingtaken
				   && combatscript.lockedinmove == null)
				{
					AttackFirstButton.gameObject.SetActive(true);
					AttackFirstButton.GetComponent<rightclickturnbuttons>().buttontype = Buttontypes.AttackFirst;

					AttackFirstButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "Attack First";
				}

				int k = 0;
				int j = 0;

				// k walks the combatant's move slots while j counts filled buttons, packing
				// non-null moves to the front. Example: moves [m0, null, m2] fills buttons 0 and 1
				// with attacksonbuttons [m0, m2]. In MoveAfterAttack the loop never runs.
				while(combatmaster.cphase != Combatphase.MoveAfterAttack && k < combatscript.currentcombatant.moves.Length)
				{
					if(combatscript.currentcombatant.moves[k] != null)
					{
						// With a locked-in move, only that move gets a button, so it lands on
						// button 0.
						if(combatscript.lockedinmove == null || 
						   combatscript.currentcombatant.moves[k] == combatscript.lockedinmove)
						{
							AttackMoveButtons[j].gameObject.SetActive(true);

							AttackMoveButtons[j].GetComponent<UnityEngine.UI.Toggle>().enabled = true;

							// Child 1 of a button holds the icon image, and its first child gets
							// the same sprite; blocking later swaps only child 1's sprite for
							// cancelicon.
							RectTransform thischild = AttackMoveButtons[j].transform.GetChild(1) as RectTransform;

							thischild.GetComponent<UnityEngine.UI.Image>().sprite = combatscript.currentcombatant.moves[k].spriteicon;

							thischild = thischild.transform.GetChild(0) as RectTransform;

							thischild.GetComponent<UnityEngine.UI.Image>().sprite = combatscript.currentcombatant.moves[k].spriteicon;
							
							combatscript.attacksonbuttons[j++] = combatscript.currentcombatant.moves[k];
						}
					}
					k++;
				}

				// Button 0 is active only if at least one move was packed, and then it is
				// auto-selected so currentmove, imovesleft and the grid highlight are set without
				// a click.
				if(AttackMoveButtons[0].gameObject.activeInHierarchy)
				{
					print("setting base move");

					AttackMoveButtons[0].GetComponentInChildren<UnityEngine.UI.Toggle>().isOn = true;
					presscombatbutton(0,Buttontypes.Move);
				}
			}

			// A bonus move always uses one button, showing the follow-up move attached to the
			// current attack, or else to the current booster.
			if(combatscript.currentpcactiontype == PcActionTypes.Bonusmove)
			{
				combatpower pushingpower;

				// Mirrors the choice presscombatbutton makes for Bonusmove, so the button shows
				// the same move that the press will set as currentmove.
				if(combatscript.currentattack.attackmove)
				{
					pushingpower = combatscript.currentattack.attackmove;
				}
				else
				{
					pushingpower = combatscript.currentbooster.attackmove;
				}

				TurnOverButton.gameObject.SetActive(true);
				TurnOverButton.GetComponent<rightclickturnbuttons>().buttontype = Buttontypes.Phaseover;
				
				TurnOverButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "Bonus Move Complete";

				AttackMoveButtons[0].gameObject.SetActive(true);
				AttackMoveButtons[0].GetComponent<UnityEngine.UI.Toggle>().enabled = true;
				combatscript.attacksonbuttons[0] = pushingpower;

				RectTransform thischild = AttackMoveButtons[0].transform.GetChild(1) as RectTransform;
				
				thischild.GetComponent<UnityEngine.UI.Image>().sprite = pushingpower.spriteicon;
				
				thischild = thischild.transform.GetChild(0) as RectTransform;
				
				thischild.GetComponent<UnityEngine.UI.Image>().sprite = pushingpower.spriteicon;

				if(AttackMoveButtons[0].gameObject.activeInHierarchy)
				{
					AttackMoveButtons[0].GetComponentInChildren<UnityEngine.UI.Toggle>().isOn = true;

					presscombatbutton(0,Buttontypes.Move);
				}

			}
			
			// Boosters are packed and selected before attacks are placed. Selecting a booster sets
			// bdodgingthreat, which the attack loop below then reads to decide which ranged
			// attacks to disable.
			if(combatscript.currentpcactiontype == PcActionTypes.Attack)
			{		
				TurnOverButton.gameObject.SetActive(true);
				TurnOverButton.GetComponent<rightclickturnbuttons>().buttontype = Buttontypes.Phaseover;
				
				TurnOverButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "Forfeit Attack";

				// Any lock-in from a previous action is dropped so the attack choice starts free.
				combatscript.lockedinattack = null;
				combatscript.lockedinbooster = null;

				// Melee combatants on their first action may swap to moving first; everyone else
				// gets the Extra Move option instead.
				if(combatscript.currentcombatant.FoeType == FoeTypes.Melee && !combatscript.bsecondationbeingtaken)
				{
					AttackFirstButton.gameObject.SetActive(true);
					AttackFirstButton.GetComponent<rightclickturnbuttons>().buttontype = Buttontypes.MoveFirst;
					
					AttackFirstButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "Move First";
				}
				else
				{
					AttackFirstButton.gameObject.SetActive(true);
					AttackFirstButton.GetComponent<rightclickturnbuttons>().buttontype = Buttontypes.MoveInstead;
					
					AttackFirstButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "Extra Move";
				}

				// Counts filled booster buttons while k walks the combatant's booster slots, so
				// null slots leave no gaps.
				int jbutton = 0;

				for(int k = 0; k < combatscript.currentcombatant.boosters.Length; k++)
				{
					
					if(combatscript.currentcombatant.boosters[k] != null)
					{
						BoosterButtons[jbutton].gameObject.SetActive(true);
						
						BoosterButtons[jbutton].GetComponent<UnityEngine.UI.Toggle>().enabled = true;
						
						RectTransform thischild = BoosterButtons[jbutton].transform.GetChild(1) as RectTransform;
						
						thischild.GetComponent<UnityEngine.UI.Image>().sprite = combatscript.currentcombatant.boosters[k].spriteicon;
						
						thischild = thischild.transform.GetChild(0) as RectTransform;
						
						thischild.GetComponent<UnityEngine.UI.Image>().sprite = combatscript.currentcombatant.boosters[k].spriteicon;

						// While threatened, a booster whose buseinmelee flag is false is disabled
						// and shows cancelicon, whatever the combatant's dodge state.
						if(combatscript.currentcombatant.bisthreatened)
						{
							combatattack thisattack = combatscript.currentcombatant.boosters[k] as combatattack;
							
							if(!thisattack.buseinmelee)
							{

								BoosterButtons[jbutton].GetComponent<UnityEngine.UI.Toggle>().enabled = false;
								
								thischild.parent.GetComponent<UnityEngine.UI.Image>().sprite = cancelicon;
							}
						}

						combatscript.boostersonbuttons[jbutton++] = combatscript.currentcombatant.boosters[k];
					}
				}

				// This walks the booster buttons in order; boostersonbuttons holds the booster on each
				// button, so presscombatbutton(k) reads the booster that button k shows, past any
				// null slot.
				for(int k = 0; k < combatscript.currentcombatant.boosters.Length; k++)
				{
					if(combatscript.boostersonbuttons[k] != null)
					{
						if(BoosterButtons[k].GetComponent<UnityEngine.UI.Toggle>().enabled == true)
						{
							print("setting earliest eligible booster: "+k);
							
							UnityEngine.UI.Toggle chkbutton = BoosterButtons[k].GetComponent<UnityEngine.UI.Toggle>();
							
							chkbutton.isOn = true;
							
							presscombatbutton(k,Buttontypes.Booster);
							
							break;
						}
					}
				}

				// Restarts packing for the attack buttons, which reuse AttackMoveButtons and
				// attacksonbuttons from slot 0.
				jbutton = 0;

				for(int k = 0; k < combatscript.currentcombatant.attacks.Length; k++)
				{

					if(combatscript.currentcombatant.attacks[k] != null)
					{
						AttackMoveButtons[jbutton].gameObject.SetActive(true);

						AttackMoveButtons[jbutton].GetComponent<UnityEngine.UI.Toggle>().enabled = true;
											
						RectTransform thischild = AttackMoveButtons[jbutton].transform.GetChild(1) as RectTransform;
						
						thischild.GetComponent<UnityEngine.UI.Image>().sprite = combatscript.currentcombatant.attacks[k].spriteicon;
						
						thischild = thischild.transform.GetChild(0) as RectTransform;
						
						thischild.GetComponent<UnityEngine.UI.Image>().sprite = combatscript.currentcombatant.attacks[k].spriteicon;

						// Unlike boosters, attacks stay usable under threat when the selected
						// booster dodges threat.
						if(combatscript.currentcombatant.bisthreatened && !combatscript.currentcombatant.bdodgingthreat)
						{
							combatattack thisattack = combatscript.currentcombatant.attacks[k] as combatattack;

							if(!thisattack.buseinmelee)
							{
								AttackMoveButtons[jbutton].GetComponent<UnityEngine.UI.Toggle>().enabled = false;

								thischild.parent.GetComponent<UnityEngine.UI.Image>().sprite = cancelicon;
							}
						}

						combatscript.attacksonbuttons[jbutton++] = combatscript.currentcombatant.attacks[k];
					}
				}

				// Auto-presses the first enabled attack, which sets currentattack and recomputes
				// ballattacksblocked together with the booster chosen above. If every attack is
				// disabled, none is pressed.
				for(int k = 0; k < combatscript.currentcombatant.attacks.Length; k++)
				{
					if(combatscript.attacksonbuttons[k] != null)
					{
						if(AttackMoveButtons[k].GetComponent<UnityEngine.UI.Toggle>().enabled == true)
						{
							print("setting earliest eligible attack: "+k);
							
							UnityEngine.UI.Toggle chkbutton = AttackMoveButtons[k].GetComponent<UnityEngine.UI.Toggle>();
							
							chkbutton.isOn = true;
							
							presscombatbutton(k,Buttontypes.Attack);
							
							break;
						}
					}
				}
			}
		}
		// Set even when the selected object is not the active mover and the bar was only cleared.
		combatmaster.bcombatcontrolson = true;

		
		guiscriptuniversal.tickboxtoselectpc(walkmaster.oselectedpc);
	}

	/// <summary>
	/// Turns a press, real or auto-triggered by setup or blockattacks, into combat state. Phaseover
	/// ends the action, the three turn-order buttons raise state machine events, and move, attack
	/// and booster presses set the current power and redraw the grid highlight.
	/// </summary>
	public void presscombatbutton(int ibutton, Buttontypes buttontype)
	{
		print(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>combat button pressed, currentpcactiontype: "+combatscript.currentpcactiontype+
		      " buttontype : "+ buttontype);

		// Recorded for every press, including the automatic ones from setupcombatbuttons and
		// blockattacks.
		combatscript.lastspecialbuttonpressed = buttontype;

		// The grid is cleared before each action-ending or turn-order change so that old
		// highlights do not remain.
		if(buttontype == Buttontypes.Phaseover)
		{
			combatscript.currentcombatgrid.clearall();

			if(combatscript.currentpcactiontype == PcActionTypes.Move ||
			   combatscript.currentpcactiontype == PcActionTypes.Bonusmove)
			{
				combatscript.pcmoveisover();
			}
			else if(combatscript.currentpcactiontype == PcActionTypes.Attack)
			{
				combatscript.attackisover();
			}

		}

		// These named events must match the state names the combatmasterFSM state machine expects;
		// the swap itself happens there, not here.
		if(buttontype == Buttontypes.AttackFirst)
		{
			combatscript.currentcombatgrid.clearall();

			combatscript.combatmasterFSM.Fsm.Event("Attack First");
		}

		if(buttontype == Buttontypes.MoveFirst)
		{
			combatscript.currentcombatgrid.clearall();
			
			combatscript.combatmasterFSM.Fsm.Event("Move First");
		}

		if(buttontype == Buttontypes.MoveInstead)
		{
			combatscript.currentcombatgrid.clearall();
			
			combatscript.combatmasterFSM.Fsm.Event("Move Replace Attack");
		}

		// A locked-in move cannot be replaced by pressing a move button. The index refers to the
		// button's, and attacksonbuttons holds the power each button shows.
		if(combatscript.currentpcactiontype == PcActionTypes.Move && buttontype == Buttontypes.Move &&
		   combatscript.lockedinmove == null)
		{
			// setmove takes the chosen move and returns the move count stored in imovesleft.
			combatscript.currentmove = null;
			
			if(buttontype == Buttontypes.Move)
			{
				combatscript.currentmove = combatscript.attacksonbuttons[ibutton] as combatmove;
				
				combatscript.imovesleft = combatscript.setmove(combatscript.currentmove);
			}
		}

		// For a bonus move, ibutton is not used; the move comes again from the current attack, or
		// else from the current booster.
		if(combatscript.currentpcactiontype == PcActionTypes.Bonusmove && buttontype == Buttontypes.Move 
		   && combatscript.lockedinmove == null)
		{
			combatscript.currentmove = null;
			
			if(buttontype == Buttontypes.Move)
			{
				if(combatscript.currentattack.attackmove)
				{
					combatscript.currentmove = combatscript.currentattack.attackmove;
				}
				else
				{
					combatscript.currentmove = combatscript.currentbooster.attackmove;
				}

				combatscript.imovesleft = combatscript.setmove(combatscript.currentmove);
			}
		}

		// Highlighting runs for any move press, including one made while a move is locked in, in
		// which case the existing currentmove is drawn.
		if ((combatscript.currentpcactiontype == PcActionTypes.Move) || combatscript.currentpcactiontype == PcActionTypes.Bonusmove) 
		{
			if(buttontype == Buttontypes.Move)
			{
				charactercombatmovement thismovescript = combatscript.currentcombatant.GetComponent<charactercombatmovement>();
				
				combatscript.currentcombatgrid.highlightmoverange(thismovescript.homegrid, combatscript.currentmove, 
				                                                  thismovescript);
			}
			
		}
		// During the attack action, attack presses and booster presses update different halves of
		// the attack-plus-booster combination. Both halves then recompute ballattacksblocked from
		// the pair.
		if (combatscript.currentpcactiontype == PcActionTypes.Attack)
		{
			if(buttontype == Buttontypes.Attack)
			{
				combatscript.currentattack = null;
				
				combatscript.currentattack = combatscript.attacksonbuttons[ibutton] as combatattack;
				
				print("setting currentattack to: "+combatscript.currentattack);

				charactercombatmovement thismovescript = combatscript.currentcombatant.GetComponent<charactercombatmovement>();

				// Computed from the current booster as well, so the result changes whenever either
				// half of the combination changes.
				combatmaster.ballattacksblocked =	combatscript.isattackcomboblocked(combatscript.currentcombatant, 
				                                                                       combatscript.currentattack,combatscript.currentbooster);

				combatscript.currentcombatgrid.highlightattackrange(thismovescript.homegrid, combatscript.currentattack);
			}
			else if(buttontype == Buttontypes.Booster)
			{
				combatscript.currentbooster = null;
				
				combatscript.currentbooster = combatscript.boostersonbuttons[ibutton] as combatbooster;
				
				print("setting currentbooster to: "+combatscript.currentbooster);
				
				// A booster can switch the combatant's fighting style; WeaponStyles.None means it
				// leaves the style alone.
				if(combatscript.currentbooster.changetothisstyle != WeaponStyles.None)
				{
					combatscript.currentcombatant.FightingStyle = combatscript.currentbooster.changetothisstyle;
				}

				// Set before the buttons are re-blocked, because the hover text and the attack
				// layout read bdodgingthreat to decide whether ranged attacks are allowed.
				combatscript.currentcombatant.bdodgingthreat = combatscript.currentbooster.bdodgethreat;

				if(combatscript.currentbooster.bdodgethreat)
				{
					print("unblocking attacks using this booster: "+combatscript.currentbooster);
					unblockattacks();
				}
				else
				{
					print("blocking attacks using this booster: "+combatscript.currentbooster);
					blockattacks();
				}

				// When setupcombatbuttons auto-presses a booster, attack buttons are not yet
				// filled, so block or unblock finds nothing. Any currentattack still set from
				// before is re-highlighted here.
				if(combatscript.currentattack != null)
				{
					charactercombatmovement thismovescript = combatscript.currentcombatant.GetComponent<charactercombatmovement>();

					combatscript.currentcombatgrid.highlightattackrange(thismovescript.homegrid, combatscript.currentattack);
				}

				combatmaster.ballattacksblocked =	combatscript.isattackcomboblocked(combatscript.currentcombatant, 
				                                                                       combatscript.currentattack,
				                                                                       combatscript.currentbooster);
			}

		}
	}
	//if the selected booster can dodge threat, make all attacks available.
	public void unblockattacks()
	{
		// Buttons are indexed by button here, and attacksonbuttons holds the attack each packed
		// button shows.
		for(int k = 0; k < combatscript.currentcombatant.attacks.Length; k ++)
		{
			// Restores each filled button to enabled with its own icon in place of cancelicon.
			if(combatscript.attacksonbuttons[k] != null)
			{
				AttackMoveButtons[k].GetComponent<UnityEngine.UI.Toggle>().enabled = true;
				RectTransform thischild = AttackMoveButtons[k].transform.GetChild(1) as RectTransform;
				thischild.GetComponent<UnityEngine.UI.Image>().sprite = combatscript.attacksonbuttons[k].spriteicon;
			}
		}
	}

	//if not, block the attacks that are ranged.
	public void blockattacks()
	{
		// Disables ranged attacks only while the combatant is threatened. If the currently chosen
		// attack is among them, it moves the selection to the first still-enabled attack.
		for(int k = 0; k < combatscript.currentcombatant.attacks.Length; k ++)
		{
			if(combatscript.attacksonbuttons[k] != null)
			{
				combatattack thisattack = combatscript.attacksonbuttons[k] as combatattack;

				if(!thisattack.buseinmelee && combatscript.currentcombatant.bisthreatened)
				{
					AttackMoveButtons[k].GetComponent<UnityEngine.UI.Toggle>().enabled = false;
					RectTransform thischild = AttackMoveButtons[k].transform.GetChild(1) as RectTransform;
					thischild.GetComponent<UnityEngine.UI.Image>().sprite = cancelicon;

					// Example: attacks [melee, ranged], threatened, current attack ranged. Button
					// 1 is disabled, button 0 is still enabled, so presscombatbutton(0, Attack)
					// makes the melee attack current. If no button is enabled, currentattack stays
					// unchanged.
					if(thisattack == combatscript.currentattack)
					{
						for(int j = 0; j < combatscript.currentcombatant.attacks.Length; j++)
						{
							if(combatscript.attacksonbuttons[j] != null)
							{
								if(AttackMoveButtons[j].GetComponent<UnityEngine.UI.Toggle>().enabled == true)
								{
									UnityEngine.UI.Toggle chkbutton = AttackMoveButtons[j].GetComponent<UnityEngine.UI.Toggle>();
									
									chkbutton.isOn = true;
									
									presscombatbutton(j,Buttontypes.Attack);
									
									break;
								}
							}
						}
					}
				}
			}
		}
	}
}
