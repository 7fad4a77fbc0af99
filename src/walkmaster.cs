/*
 * Runs tabletop-walkabout selection and mouse input. ttstart fills one selection button per
 * walking PC and turns walk controls on, while combatstart fills buttons for combat PCs, hides
 * their walking counterparts and hands off to combatmaster.begincombat. Static fields record the
 * active PC, the moving character, the selected objects and a camera focus point, which selection,
 * conversation and camera methods overwrite. Each frame Update raycasts the mouse and routes left
 * clicks, right clicks and hover changes to grid cells, characters or ground movement. Other
 * methods find characters by name substring for dialogue gestures, speaker selection, camera focus
 * and bane or booster assignment.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine.UI;


//This script is the root script for Tabletop Walkabout. It determines what character is active and when combat begins and ends. It is the state machine.




public class walkmaster: MonoBehaviour
{
	public basecharacterinfo mainpc;

	/// <summary>
	/// Count of PC buttons filled by the last ttstart or combatstart loop, which also uses it as
	/// the loop index.
	/// </summary>
	[HideInInspector] public int ibuttoncount;

	/// <summary>
	/// Set by code: Awake fills these, and combatstart looks combatscript up again, keeping the old
	/// value if that lookup fails.
	/// </summary>
	[HideInInspector] public combatmaster combatscript;
	[HideInInspector] public movecamera  maincamera;
	[HideInInspector] public universalgui guimaster;

	public Transform initialsceneview;
	/// <summary>
	/// Collider hovered on the last pass; hover exit and enter run only when the collider under the
	/// mouse differs from it.
	/// </summary>
	private Collider lasthovered;
	/// <summary>
	/// Hover bookkeeping: entering a grid cell clears lastcharacter and lastcharcombatmove,
	/// entering a character clears lastgridcell, so the next change un-hovers the right thing.
	/// </summary>
	public gridcellscript lastgridcell;
	private clickoncharacter lastcharacter;
	private charactercombatmovement lastcharcombatmove;

	/// <summary>
	/// Lets beginconversation skip repeat calls for the conversation already running;
	/// endconversation clears it.
	/// </summary>
	private ontriggerconvoextra currentconvo;
	public static Playstate pstate;
	public static GameObject oactivepc; //This is the character that is currently active in TW, both in and out of combat
	public static GameObject oactivemover; //this is the character that the mouse would control if they click.
	public static GameObject oselectedobject; //this is the object that the mouse focus is on (pc, npc, or Nil)
	public static GameObject oselectednpc;
	public static GameObject oselectedpc;
	public static bool bisOvergui = false; //this is whether the mouse is over the UI or not.
	public static Vector3 vfocus; //this is where the mouse is pointing
	/// <summary>
	/// True from Start and beginconversation; selectpc and endconversation set it false.
	/// </summary>
	public static bool bviewfixed = true;



	/// <summary>
	/// ocombatpcs, ttravelpcs and opcbuttons share indices: slot i of each belongs to the same PC,
	/// and the button loops walk them with one counter.
	/// </summary>
	public GameObject[] ocombatpcs = new GameObject[4];//this is a list of the pcs object -NOT THE BUTTONS
	public Transform[] ttravelpcs = new Transform[4];
	public GameObject[] opcbuttons = new GameObject[4];
	/// <summary>
	/// Zoom passed to maincamera.setzoom when ttstart runs.
	/// </summary>
	public float fdefaultplayzoom = -50f;
	/// <summary>
	/// Searched by exact name by inflictbanefromdialogue and setnpcboosterfromdialogue.
	/// </summary>
	public List<banedata> alldialoguebanes = new List<banedata>();
	public List<combatbooster> alldialogueboosters = new List<combatbooster>();
	public static bool bttcontrolson = true;


	/// <summary>
	/// Finds the combat master and camera target by object name; if either is missing its field
	/// stays null, and later methods use these fields without checks.
	/// </summary>
	private void Awake()
	{
		guimaster = GetComponent<universalgui>();
		GameObject combatmasterobject = GameObject.Find("C1 Combat Master");
		if (combatmasterobject)
		{
			combatscript = combatmasterobject.GetComponent<combatmaster>();
		}
		GameObject goCamera = GameObject.Find("Camera Target");
		if (goCamera)
		{
			maincamera = goCamera.GetComponent<movecamera>();
		}

	}

	// Use this for initialization
	void Start()
	{
		vfocus = initialsceneview.position;
		bviewfixed = true;
		// Walking input stays off after Start; ttstart turns it on, and mouseposition returns
		// early while both this and the combat flag are off.
		bttcontrolson = false;
		print("TTcontrols SET TO FALSE<<<<<<<<<<<<<<<<<<<<<");

	}

	public void ttstart()
	{
		print("ttstart firing");
		bisOvergui = false;
		walkmaster.oactivepc = ttravelpcs[0].gameObject;
		walkmaster.oactivemover = ttravelpcs[0].gameObject;
		vfocus = oactivepc.transform.position;
		maincamera.setzoom(fdefaultplayzoom);

		ibuttoncount = 0;

		GameObject opc = ttravelpcs[ibuttoncount].gameObject;
		// Fills buttons until the first null slot or the array end. With ttravelpcs [A, B, null,
		// null], buttons 0 and 1 are filled and ibuttoncount ends at 2.
		while (opc != null && ibuttoncount < ttravelpcs.Length)
		{
			// Breaks before .gameObject is read, since a null Transform cannot be dereferenced.
			if (ttravelpcs[ibuttoncount] == null) break;
			opc = ttravelpcs[ibuttoncount].gameObject;
			opcbuttons[ibuttoncount].SetActive(true);
			Transform tname = opcbuttons[ibuttoncount].transform.Find("Name Text");
			TextMeshProUGUI tnametxt = tname.GetComponent<TextMeshProUGUI>();
			clickoncharacter cc = opc.GetComponent<clickoncharacter>();
			cc.characterscript.opcselectbutton = opcbuttons[ibuttoncount];
			tnametxt.text = cc.characterscript.sname;

			Image buttonimage = opcbuttons[ibuttoncount].transform.Find("Background").GetComponent<Image>();
			Image checkmarkimage = buttonimage.transform.Find("Checkmark").GetComponent<Image>();
			buttonimage.sprite = cc.characterscript.CombatClass.classsprite;
			checkmarkimage.sprite = cc.characterscript.CombatClass.classsprite;

			ibuttoncount++;
		}
		// Controls go on only after every button is wired, then the lead PC is ticked in the GUI.
		bttcontrolson = true;
		guimaster.tickboxtoselectpc(ttravelpcs[0].gameObject);
	}

	public void combatstart(combatspecs thiscombat)
	{
		print("WALKMASTER COMBATSTART FUNCTION FIRING <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<");

		maincamera.resetzoom();
		GameObject combatmasterobject = GameObject.Find("C1 Combat Master");
		if (combatmasterobject)
		{
			combatscript = combatmasterobject.GetComponent<combatmaster>();
		}
		walkmaster.pstate = Playstate.Combat;
		bisOvergui = false;

		ibuttoncount = 0;

		// ocombatpcs[0] must be set; it becomes both the active PC and the mover.
		oactivepc = ocombatpcs[0];
		oactivemover = ocombatpcs[0];
		vfocus = oactivepc.transform.position;
		GameObject opc = ocombatpcs[ibuttoncount];
		// Same pattern as ttstart, but it also hides the walking PC in the matching ttravelpcs
		// slot, so ttravelpcs needs an entry for every combat PC. With three combat PCs, slots 0
		// to 2 are hidden and ibuttoncount ends at 3.
		while (opc != null && ibuttoncount < ocombatpcs.Length)
		{
			opc = ocombatpcs[ibuttoncount];
			if (opc == null) break;
			ttravelpcs[ibuttoncount].gameObject.SetActive(false);
			opcbuttons[ibuttoncount].SetActive(true);
			Transform tname = opcbuttons[ibuttoncount].transform.Find("Name Text");
			TextMeshProUGUI tnametxt = tname.GetComponent<TextMeshProUGUI>();
			clickoncharacter cc = opc.GetComponent<clickoncharacter>();
			cc.characterscript.opcselectbutton = opcbuttons[ibuttoncount];
			tnametxt.text = cc.characterscript.sname;
			ibuttoncount++;
		}
		// Combat begins only after the buttons are set up.
		combatscript.begincombat(thiscombat);

	}
	private void combatend()
	{

	}

	/// <summary>
	/// Makes opc the active and selected PC, routes the selection to combatmaster during combat or
	/// to the GUI otherwise, and frees the view.
	/// </summary>
	public void selectpc(GameObject opc)
	{
		print("SELECTPC IS FIRING TO SELECT: " + opc);
		oactivepc = opc;
		oselectedobject = opc;
		oselectedpc = opc;

		clickoncharacter cc = opc.GetComponent<clickoncharacter>();
		GameObject opcselectionbutton = cc.characterscript.opcselectbutton;

		if (combatmaster.bisincombat)
		{
			combatscript.selectcombatpc(opc);
		}
		else
		{
			guimaster.selectnoncombatpc(opc); 
		}
		vfocus = opc.transform.position;
		bviewfixed = false;
	}

	/// <summary>
	/// Changes the mover, not the active PC; outside combat it only records the selection and moves
	/// the focus.
	/// </summary>
	public void activatenpc(GameObject onpc)
	{
		print("activate npc firing");
		oactivemover = onpc;
		oselectedobject = onpc;
		oselectednpc = onpc;
		if (combatmaster.bisincombat)
		{
			combatscript.selectcombatnpctoact(onpc);
		}
		vfocus = onpc.transform.position;
	}

	/// <summary>
	/// Records the NPC and refreshes its GUI details and banes without touching vfocus or
	/// oselectedobject.
	/// </summary>
	public void selectnpc(GameObject onpc)
	{
		print("selectnpc firing, are we in combat? " + combatmaster.bisincombat);
		oselectednpc = onpc;

		guimaster.npcguidetails();
		guimaster.refreshcharacterbanes(onpc);

	}

	/// <summary>
	/// While true, mouseposition does nothing.
	/// </summary>
	public void mouseovergui(bool bisover)
	{
		bisOvergui = bisover;
	}

	private void Update()
	{
		mouseposition();
	}

	


	/// <summary>
	/// Left click, right click and hover are exclusive, checked in that order of priority.
	/// </summary>
	public void mouseposition() //this is the method where the mouse clicks/mousedowns are determined and then sent off to the _combatmaster_ __walkmaster_ methods.
	{
		
		// && binds tighter than ||, so this returns when both control flags are off, or whenever
		// the mouse is over the GUI.
		if (!combatmaster.bcombatcontrolson && !bttcontrolson || bisOvergui) return;

		bool bclickfirer = false;
		bool brightclickfirer = false;
		Collider objectunderthecross = null;

		// Start value for the nearest-hit search.
		float fclosestdistance = 99999;

		// The Camera sits on the first child of the camera target.
		Transform tmaincamera = maincamera.transform.GetChild(0);
		Camera cMaincamera = tmaincamera.GetComponent<Camera>();


		//layers
		int boardlayer = 1 << 10;
		int overgridlayer = 1 << 13;
		int npcboardlayer = 1 << 11;
		int allcharacterlayer;
		if (combatmaster.bisincombat)
		{
			allcharacterlayer = boardlayer + overgridlayer;
		}
		else{
			allcharacterlayer = boardlayer + npcboardlayer;
		}
		Ray shootline = cMaincamera.ScreenPointToRay(Input.mousePosition); //this is the line of the sight of the mouse.
		// Trigger colliders are hit too.
		RaycastHit[] mousetargets = Physics.RaycastAll(shootline, 10000f, allcharacterlayer, QueryTriggerInteraction.Collide); //all of the colliders the mouse passes through in this line of sight.

		RaycastHit hit = new RaycastHit();
		foreach (RaycastHit hitcol in mousetargets)
		{
			// Nearness is measured from the camera to the hit object's transform position, not to
			// the hit point; the whole hit is kept so its point can be used.
			float fdistancetointersected = Vector3.Distance(hitcol.transform.position, tmaincamera.position);
			if (fdistancetointersected < fclosestdistance)
			{
				objectunderthecross = hitcol.collider;
				fclosestdistance = fdistancetointersected;
				hit = hitcol;
			}
		}

		// Nothing under the mouse leaves click and hover state unchanged.
		if (objectunderthecross != null)
		{
			gridcellscript gcs = objectunderthecross.GetComponent<gridcellscript>();
			clickoncharacter coc = objectunderthecross.GetComponent<clickoncharacter>();
			charactercombatmovement ccm = objectunderthecross.GetComponent<charactercombatmovement>();
			if (Input.GetMouseButtonDown(0))
			{
				bclickfirer = true;
			}
			if (Input.GetMouseButtonDown(1))
			{
				brightclickfirer = true;
			}
			// One collider can trigger several of these: a cell click, a character click plus its
			// home cell, and a ground move.
			if (bclickfirer)
			{
				if (gcs){
					combatscript.currentcombatgrid.cellclickedon(gcs);
				}
				if (coc)
				{
					
					coc.OnClicking();
					if (ccm && ccm.homegrid)
					{
						combatscript.currentcombatgrid.cellclickedon(ccm.homegrid);
					}
				}
				// Ground and Stair match anywhere in the name, while Terrain must match exactly;
				// the active PC walks to the hit point if it has TtAnimation.
				if (objectunderthecross.name.Contains("Ground") || objectunderthecross.name.Contains("Stair") || objectunderthecross.name == "Terrain")
				{
					
					TtAnimation pcppc = oactivepc.GetComponent<TtAnimation>();
					if (pcppc)
					{
						pcppc.setleadpcdestination(hit.point);
					}
				}
			}
			else if (brightclickfirer){
				
				if (coc)
				{
					coc.OnClicking();
				}
				if (gcs)
				{
					// Right-clicking an occupied cell clicks its occupant, whose object must have
					// clickoncharacter.
					if (gcs.whosingrid)
					{
						
						clickoncharacter gridchar = gcs.whosingrid.GetComponent<clickoncharacter>();
						gridchar.OnClicking();
					}
					
				}
			}
			else
			{
				

				// Enter and exit run once per change of collider, not every frame.
				if (objectunderthecross != lasthovered)
				{
					
					
					lasthovered = objectunderthecross;
					// Un-hovers the previous cell with its occupant, or the previous character
					// with its home cell.
					if (lastgridcell)
					{
						combatscript.currentcombatgrid.mouseovercell(false, lastgridcell);
						if (lastgridcell.whosingrid != null) lastgridcell.whosingrid.thisclickscript.OnHovering(false);	
					}
					if (lastcharacter)
					{
						lastcharacter.OnHovering(false);
						if (lastcharcombatmove)
						{
							combatscript.currentcombatgrid.mouseovercell(false, lastcharcombatmove.homegrid);
						}
						
					}


					// A collider with both a cell and a character gets both hovered; the character
					// branch runs last, so lastgridcell ends null.
					if (gcs)
					{
						
						
						combatscript.currentcombatgrid.mouseovercell(true, gcs);
						lastgridcell = gcs;
						lastcharacter = null;
						lastcharcombatmove = null;
						if (gcs.whosingrid != null) gcs.whosingrid.thisclickscript.OnHovering(true);

					}
					if (coc)
					{
						
						coc.OnHovering(true);
						lastcharacter = coc;
						lastcharcombatmove = ccm;
						lastgridcell = null;
						if (ccm && ccm.homegrid)
						{
							combatscript.currentcombatgrid.mouseovercell(true, ccm.homegrid);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Every TtAnimation whose name contains sgesturer gets the gesture trigger and then the named
	/// one; PCs tagged PC take their name from TTPC, others from basecharacterinfo. Matching is by
	/// substring, so an empty sgesturer matches everyone.
	/// </summary>
	public void gestureindialogue(string sgesture, string sgesturer)
	{
		TtAnimation[] ttpcs = FindObjectsOfType<TtAnimation>();
		foreach (TtAnimation go in ttpcs)
		{

			string sname = string.Empty;
			if (go.tag == "PC")
			{
				sname = go.GetComponent<TTPC>().characterscript.sname;
			}
			else {
				sname = go.GetComponent<basecharacterinfo>().sname;
			}
			if (sname.Contains(sgesturer))
			{
				
				Animator thisanim = go.GetComponent<Animator>();
				thisanim.SetTrigger("gesture");
				thisanim.SetTrigger(sgesture);
				
			}
		}

	}

	void bark(string sbarkconvotitle, Transform tspeaker)
	{
		DialogueManager.Bark(sbarkconvotitle, tspeaker);
	}

	/// <summary>
	/// Runs once per conversation: ticks the actor as the selected PC, selects the conversant,
	/// fixes the view, turns walk controls off and swaps the PC button row for the portrait panel.
	/// </summary>
	public void beginconversation(ConversationTrigger thistrigger, ontriggerconvoextra thisconvo)
	{
		if (currentconvo != thisconvo)
		{
			currentconvo = thisconvo;
			//need to select the speaking PC
			guimaster.tickboxtoselectpc(thistrigger.actor.gameObject);
			guimaster.selectnpc(thistrigger.conversant.gameObject);

			//need to focus the camera
			maincamera.resetzoom();
			bviewfixed = true;
			print("TTcontrols SET TO FALSE<<<<<<<<<<<<<<<<<<<");
			bttcontrolson = false;

			Transform parentline = opcbuttons[0].transform.parent;
			parentline.gameObject.SetActive(false);

			guimaster.PCporttrait.transform.parent.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Reverses the panel swap and frees the view.
	/// </summary>
	public void endconversation()
	{
		currentconvo = null;
		bviewfixed = false;
		Transform parentline = opcbuttons[0].transform.parent;
		parentline.gameObject.SetActive(true);
		guimaster.PCporttrait.transform.parent.gameObject.SetActive(false);
	}


	/// <summary>
	/// Every character whose name contains starget is selected in turn, so the last match ends up
	/// selected; those with ttpcscript go through selectpc, others through selectnpc.
	/// </summary>
	public void selectspeaker(string starget)
	{

		basecharacterinfo[] charactersinscene = FindObjectsOfType<basecharacterinfo>();
		foreach (basecharacterinfo target in charactersinscene)
		{
			if (target.sname.Contains(starget))
			{
				if (target.ttpcscript != null)
				{
					selectpc(target.ttpcscript.gameObject);
				}
				else
				{
					selectnpc(target.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Looks the bane up by exact name and writes it into slot 0 of each character whose name
	/// contains sbanetarget, replacing what was there; if no bane matches, null is written.
	/// </summary>
	public void inflictbanefromdialogue(string sbanetoinflict, string sbanetarget)
	{
		print("inflicting this bane: " + sbanetoinflict + " on this target: " + sbanetarget);
		combatbane cb = null;
		// foreach casts each banedata entry to combatbane.
		foreach (combatbane scanbane in alldialoguebanes)
		{
			if (scanbane.sbanename == sbanetoinflict)
			{
				print("found the bane: " + scanbane.sbanename);
				cb = scanbane;
				break;
			}
		}
		basecharacterinfo[] charactersinscene = FindObjectsOfType<basecharacterinfo>();
		foreach (basecharacterinfo target in charactersinscene)
		{
			if (target.sname.Contains(sbanetarget))
			{
				print("found the character: " + target.gameObject);
				
				target.basebanelist[0] = cb;

			}
		}
	}

	/// <summary>
	/// Same lookup-and-overwrite as inflictbanefromdialogue, for boosters in slot 0.
	/// </summary>
	public void setnpcboosterfromdialogue(string sbooster, string sbanetarget)
	{
		combatbooster cb = null;
		foreach (combatbooster scanbane in alldialogueboosters)
		{
			if (scanbane.sname == sbooster)
			{
				cb = scanbane;
				break;
			}
		}
		basecharacterinfo[] charactersinscene = FindObjectsOfType<basecharacterinfo>();
		foreach (basecharacterinfo target in charactersinscene)
		{
			if (target.sname.Contains(sbanetarget))
			{
				target.boosters[0] = cb;
			}
		}
	}

	/// <summary>
	/// The last matching character sets vfocus; PCs are focused on their ttpcscript object.
	/// </summary>
	public void setcameraontarget(string starget)
	{
		basecharacterinfo[] charactersinscene = FindObjectsOfType<basecharacterinfo>();
		foreach (basecharacterinfo target in charactersinscene)
		{
			if (target.sname.Contains(starget))
			{
				if (target.ttpcscript != null)
				{
					vfocus = target.ttpcscript.transform.position;
				}
				else
				{
					vfocus = target.transform.position;
				}
			}
		}
	}




}
