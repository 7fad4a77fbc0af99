using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using TMPro;

public class universalgui : MonoBehaviour
{

	#region globalvars
    public static bool brightmouseclick;
    public static bool bleftmouseclick = false;
	
	//pc and npc arrays, we need them in lots of places
	public GameObject[] pcs;

	public Transform ChooseClassPanel;
	public Transform AcceptClassButton;
	public RectTransform ChooseGearPanel;
	public RectTransform AcceptGearButton;

	public RectTransform InfoPanel;
	bool binfoalreadyclosed = false;
	public RectTransform InfoButton;
	//turn order info
	public RectTransform TurnInfoPanel;

	//style info icon and text
	public RectTransform StatInfoPanel;
	public RectTransform Statattacksubtype;
	public RectTransform Statmovesubtype;
	public RectTransform Statbanesubtype;
	public RectTransform Statbaneclauses;
	
	//statinfo- menu
	private TextMeshProUGUI statinfotitle;
	private RawImage statintoicon;
	private TextMeshProUGUI statinfoupperleft;
	private TextMeshProUGUI statinfolowerleft;
	//stat info attack
	private TextMeshProUGUI attackstatinfotext;
	private TextMeshProUGUI movestatinfotext;
	private TextMeshProUGUI banestatinfotext;
	private RawImage attackmoveimg;
	private TextMeshProUGUI attackmovedata;
	private TextMeshProUGUI baneinteractionstext;

	#endregion globalvars

    #region fields

    //chooseclass menu
    private combatstyle fstyleselected;
	private movementstyle mstyleselected;

	private walkmaster walkscript;
	[HideInInspector]
	public combatmaster combatscript;
	[HideInInspector]
	public managecombatgui combatguiscript;
	[HideInInspector]
	public modelmanager modelscript;

	private TextMeshProUGUI classname;
	private TextMeshProUGUI classdescription;
	private TextMeshProUGUI attackstyledescription;
	private TextMeshProUGUI movestyledescription;

	//inventory menu
	private Image invattackstyleimg;
	private Image invmovestyleimg;
	private TextMeshProUGUI movestyletxt;
	private TextMeshProUGUI attackstyletxt;
	private TextMeshProUGUI characterdetails;
	private TextMeshProUGUI powersummary;

	public combatstyle[] fstyles = new combatstyle[4];
	public movementstyle[] mstyles = new movementstyle[4];

	private RectTransform[] InventorySlots = new RectTransform[24];
	private Image[] styleimgoff = new Image[8];
	private Image[] styleimgon = new Image[8];
	private TextMeshProUGUI[] stylename = new TextMeshProUGUI[8];
	private TextMeshProUGUI[] styledescription = new TextMeshProUGUI[8];

	private powerinfo powerbeingviewed;
	public armor[] allarmor = new armor[0];
	public wargear[] allwargear = new wargear[0];
	//array of raw images that make up the inventory panel, array for available combat and move power icons
	private RawImage[] attackpowerimg = new RawImage[4];
	private combatpower[] attackingpowers = new combatpower[4];
	private RawImage[] movepowerimg = new RawImage[4];
	private combatpower[] movepowers = new combatpower[4];
	//3 equip slots
	private RawImage[] equipslotimg = new RawImage[3];
	private Equipment[] slotequip = new Equipment[3];
	//array of booster power raw images
	private RawImage[] boosterslotimg = new RawImage[4];
	private combatpower[] boosterpowers = new combatpower[4];
	//different arrays for equipment that fits class that's available
	//only 24 slots available
	//keep track of where stuff is so we can reset on re-sorting or closing out inventory menu
	private GameObject[] dragpanelobjects = new GameObject[24];
	private RawImage[] dragpanelimg = new RawImage[24];
	private Equipment[] dragpanelequip = new Equipment[24];
	//slot rects index 0 = combat weapon, 1 = supplemental weapon, 2= armor
	private RectTransform[] gearslotrects = new RectTransform[3];

    public RectTransform[] PCbanes = new RectTransform[5];
    public RectTransform[] NPCbanes = new RectTransform[5];

    public List<GameObject> baneclauseinfos = new List<GameObject>();
    public List<RawImage> baneclauseimgs = new List<RawImage>();
    public List<TextMeshProUGUI> baneclausetext = new List<TextMeshProUGUI>();


    private combatbane banebeingviewed;
	private List<banedata> infopanelcurrentbanedata;

    public TextMeshProUGUI PCfullnametext;
    public TextMeshProUGUI PCinfotext;
    public Image PCporttrait;
    public TextMeshProUGUI NPCnametext;
    public TextMeshProUGUI NPCinfotext;
    public Image NPCporttrait;

    #endregion fields
	#region awake

	void Awake()
	{
		//get the walkmanager script
		walkscript = gameObject.GetComponent<walkmaster>();
		modelscript = gameObject.GetComponent<modelmanager>();
		GameObject combatcontrolobj = GameObject.Find("C1 Combat Master");
		if (combatcontrolobj)
		{
			combatscript = combatcontrolobj.GetComponent<combatmaster>();
			combatguiscript = combatcontrolobj.GetComponent<managecombatgui>();
		}

		//turn off inventory character image on awake
		PCporttrait.transform.parent.gameObject.SetActive(false);


		if (InfoPanel)
		{
			InfoPanel.gameObject.SetActive(true);
		}

		if (ChooseClassPanel)
		{
			// Panels are switched on while Awake caches their children because GameObject.Find
			// only returns active objects; each is hidden again once its references are stored.
			ChooseClassPanel.gameObject.SetActive(true);
			//we need to be able to find info later on
			configclasspanel();
			ChooseClassPanel.gameObject.SetActive(false);
		}

		if (ChooseGearPanel)
		{
			ChooseGearPanel.gameObject.SetActive(true);
			configgearpanel();
			//hide the inventory menu until the player is done with the style combo = the class is known
			ChooseGearPanel.gameObject.SetActive(false);
		}

		if (StatInfoPanel)
		{
			// The stat panel and all four sub panels are activated together so
			// configstatinfopanels can find every named child, then every one is hidden again.
			StatInfoPanel.gameObject.SetActive(true);
			Statattacksubtype.gameObject.SetActive(true);
			Statmovesubtype.gameObject.SetActive(true);
			Statbanesubtype.gameObject.SetActive(true);
			Statbaneclauses.gameObject.SetActive(true);

			configstatinfopanels();

			StatInfoPanel.gameObject.SetActive(false);
			Statattacksubtype.gameObject.SetActive(false);
			Statmovesubtype.gameObject.SetActive(false);
			Statbanesubtype.gameObject.SetActive(false);
			Statbaneclauses.gameObject.SetActive(false);

		}

	}

    #endregion awake
    #region update
    //global keyboard shortcuts
    void Update()
    {

        //close windows 
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            closeinfowindow();
            closestatinfowindow();
            closeturnorderinfo();
        }

        //globalmouseshenanigans for mouse movement
        if (Input.GetMouseButtonDown(0))
        {
            
            // Left and right clicks clear each other's flag, so at most one is set after a click.
            universalgui.bleftmouseclick = true;
            universalgui.brightmouseclick = false;
        }
        if (Input.GetMouseButtonDown(1))
        {
           
            universalgui.bleftmouseclick = false;
            universalgui.brightmouseclick = true;
        }
        

    }

    #endregion update
        #region gui options

    /// <summary>
    /// Kept as GUI event targets; they currently do nothing.
    /// </summary>
    public void mainguion()
	{
	}

	public void mainguioff()
	{
	}

    public void tickboxtoselectpc(GameObject opc)
    {
        GameObject opcselect = opc.GetComponent<clickoncharacter>().characterscript.opcselectbutton;
        opcselect.GetComponent<Toggle>().isOn = true;
    }

    //for the gui buttons
    public void selectpcone(bool bselected)
    {
        selectpc(bselected, 0);
    }
    public void selectpctwo(bool bselected)
    {
        selectpc(bselected, 1);
    }
    public void selectpcthree(bool bselected)
    {
        selectpc(bselected, 2);
    }
    public void selectpcfour(bool bselected)
    {
        selectpc(bselected, 3);
    }

    //actually do the select job
    public void selectpc(bool bselected, int ipcnumber)
	{
		if (!bselected)
		{
			return;//deselect not done here
		}

		// Selection only takes effect while the current mode's controls are on: combat controls in
		// combat, free roaming controls outside.
		if (combatmaster.bisincombat && combatmaster.bcombatcontrolson)
		{
			//cancel any mouseover highlights that are happening, for combat only
			combatscript.currentcombatgrid.clearmoverangehighlight();
			if (combatscript.walkscript.lastgridcell && combatscript.walkscript.lastgridcell.whosingrid != null)
			{
				combatscript.currentcombatgrid.mouseovercell(false, combatscript.walkscript.lastgridcell);
				combatscript.walkscript.lastgridcell.whosingrid.thisclickscript.OnHovering(false);
			}
			// The index is the position in the combat PC list in combat and in the free roaming
			// list outside combat, so both lists must be in the same order as the four buttons.
			GameObject focus = walkscript.ocombatpcs[ipcnumber];
			walkmaster.vfocus = focus.transform.position;
			//and the script
			walkscript.selectpc(focus);
		}
		if (!combatmaster.bisincombat && walkmaster.bttcontrolson)
		{
			GameObject focus = walkscript.ttravelpcs[ipcnumber].gameObject;
			walkmaster.vfocus = focus.transform.position;
			walkscript.selectpc(focus);
		}
	}

    //refactored versions taht use the gameobejct or its clickscript
    public void selectpc(GameObject opc)
    {
        // Unlike the indexed version, this runs without checking whether controls are on.
        if (combatmaster.bisincombat)
        {
            walkmaster.vfocus = opc.transform.position;
            walkscript.selectpc(opc);
        }

        if (!combatmaster.bisincombat)
        {
            walkmaster.vfocus = opc.transform.position;
            walkscript.selectpc(opc);
        }
    }

    public void selectnpc(GameObject onpc)
    {
        print("select npc firing");
        if (combatmaster.bisincombat && combatmaster.bcombatcontrolson)
        {
            walkmaster.vfocus = onpc.transform.position;
            walkscript.selectnpc(onpc);
        }

        if (!combatmaster.bisincombat && walkmaster.bttcontrolson)
        {
            walkmaster.vfocus = onpc.transform.position;
            walkscript.selectnpc(onpc);
        }
    }

    //called on hover button events from the mousewatcher script on char prefab
    public void hovercharacter(GameObject ocharacter, bool bisover)
    {
        charactercombatsheet script = ocharacter.GetComponent<charactercombatsheet>();
        if (script)
        {
            if (bisover)
            {
                script.fadeincombathud(false);
            }
            else
            {
                script.fadeoutcombathud();
            }
        }

    }

    public void selectnoncombatpc(GameObject opc)
	{
		TTPC script = opc.GetComponent<TTPC>();
		//refresh gui
		pcguidetails();
	}

    public void selectnoncombatnpc(GameObject onpc)
    {
        TTNPC script = onpc.GetComponent<TTNPC>();
        //refresh gui
        npcguidetails();
    }

    #endregion options
    #region configstuff

    //set up the class options box
    //combat style options first
    //raw image icons for the styles ON
    public void configclasspanel()
	{
		//combat styles
		int istyle = 0;
		// Both loops share istyle, so the style image and text arrays hold fighting styles at 0 to
		// 3 and movement styles at 4 to 7, matching their length of 8.
		for (int i = 0; i < 4; i++)
		{
			//get the panel
			int checkicon = i + 1;
			string sicon = string.Empty + checkicon;
			// Panels are found by name with a 1-based suffix, for example i = 0 looks up "Fighting
			// Style Toggle 1"; a renamed or inactive panel makes Find return null and the next
			// line throws.
			GameObject stylepanel = GameObject.Find("Fighting Style Toggle " + sicon);
			RectTransform panelrect = stylepanel.GetComponent<RectTransform>();
			// Child order is fixed: child 1 is the off image, its first child is the on image,
			// child 2 the name and child 3 the description.
			styleimgoff[istyle] = panelrect.GetChild(1).GetComponent<Image>();
			styleimgon[istyle] = styleimgoff[istyle].transform.GetChild(0).GetComponent<Image>();
			stylename[istyle] = stylepanel.transform.GetChild(2).GetComponent<TextMeshProUGUI>();
			styledescription[istyle] = stylepanel.transform.GetChild(3).GetComponent<TextMeshProUGUI>();

			//and populate the boxes
			populatefightbox(styleimgoff[istyle], styleimgon[istyle], stylename[istyle], styledescription[istyle], fstyles[i]);
			istyle++;
		}

		//move styles
		for (int i = 0; i < 4; i++)
		{
			//get the panel
			int checkicon = i + 1;
			string sicon = string.Empty + checkicon;
			GameObject stylepanel = GameObject.Find("Movement Style Toggle " + sicon);
			RectTransform panelrect = stylepanel.GetComponent<RectTransform>();
			styleimgoff[istyle] = panelrect.GetChild(1).GetComponent<Image>();
			styleimgon[istyle] = styleimgoff[istyle].transform.GetChild(0).GetComponent<Image>();
			stylename[istyle] = stylepanel.transform.GetChild(2).GetComponent<TextMeshProUGUI>();
			styledescription[istyle] = stylepanel.transform.GetChild(3).GetComponent<TextMeshProUGUI>();

			//and populate the boxes
			populatemovebox(styleimgoff[istyle], styleimgon[istyle], stylename[istyle], styledescription[istyle], mstyles[i]);
			istyle++;
		}

		//the descript boxes, hold on, I'll just do this by order cause it's easier
		RectTransform classrect = ChooseClassPanel.GetComponent<RectTransform>();

		// The class panel text boxes are also read by child order, 1 to 4, so reordering children
		// in the hierarchy changes which text goes where.
		classname = classrect.GetChild(1).GetComponent<TextMeshProUGUI>();
		classdescription = classrect.GetChild(2).GetComponent<TextMeshProUGUI>();
		attackstyledescription = classrect.GetChild(3).GetComponent<TextMeshProUGUI>();
		movestyledescription = classrect.GetChild(4).GetComponent<TextMeshProUGUI>();
		
	}

	//populate the fight boxes and move boxes
	void populatefightbox(Image styleimgoff, Image styleimgon, TextMeshProUGUI stylename, TextMeshProUGUI styledescription, combatstyle fstyle)
	{
		styleimgoff.sprite = fstyle.spriteportrait;
		styleimgon.sprite = fstyle.spriteportrait;
		stylename.text = fstyle.sname;
		styledescription.text = fstyle.sshortdescript;
	}

	void populatemovebox(Image styleimgoff, Image styleimgon, TextMeshProUGUI stylename, TextMeshProUGUI styledescription, movementstyle mstyle)
	{
		styleimgoff.sprite = mstyle.spriteportrait;
		styleimgon.sprite = mstyle.spriteportrait;
		stylename.text = mstyle.sname;
		styledescription.text = mstyle.sshortdescript;
	}

	//on the toggle list, go through to check and see which class is highlighted, store that to get the class later
	//is fired when any toggle is clicked, FALSE toggle is fired first by a bit, need to check it out
	public void clickclasstoggle(int iclasstoggleclicked)
	{
		if (iclasstoggleclicked < 5)
		{
			// Toggles 1 to 4 pick fighting styles, so toggle 1 maps to fstyles[0]; toggles 5 to 8
			// pick movement styles, so toggle 5 maps to mstyles[0].
			fstyleselected = fstyles[iclasstoggleclicked -1];
			attackstyledescription.text = fstyleselected.sfulldescript;
            //change the pc combat style
           
            walkscript.mainpc.newattackstyle(fstyleselected);
        }
		else
		{
			mstyleselected = mstyles[iclasstoggleclicked - 5];
			movestyledescription.text = mstyleselected.sfulldescript;
            //change the pc move style
            
            walkscript.mainpc.newmovestyle(mstyleselected);
		}
        //by the end of it, we have a scriptref for fstyle and mstyle, so we can check to see if there's a class selected
		//if so activate the confirmclass button
		if (mstyleselected && fstyleselected)
		{
			//really only need to check one to access the combo class list
			//what's teh class description
			combatbooster thisclass = null;
			// The class is found by matching the fighting style against the movement style's four
			// combo slots, so combostyles and comboclass must stay index aligned with four entries
			// each.
			for (int i = 0; i < 4; i++)
			{
				if (mstyleselected.combostyles[i] == fstyleselected)
				{
					thisclass = mstyleselected.comboclass[i].classbooster;
					classname.text = mstyleselected.comboclass[i].classname;
					classdescription.text = mstyleselected.comboclass[i].classdescription;
					AcceptClassButton.gameObject.SetActive(true);
					Image sprite = AcceptClassButton.GetChild(1).GetComponent<Image>();
					sprite.sprite = mstyleselected.comboclass[i].classsprite;

					//change the pcs presends whatever so that the model changes to look the part if applicable
					walkscript.mainpc.newclass(mstyleselected.comboclass[i]);
					break;
				}
			}
		}
	}

	public void cliackacceptclass()
	{
		ChooseClassPanel.gameObject.SetActive(false);
		AcceptClassButton.gameObject.SetActive(false);
		ChooseGearPanel.gameObject.SetActive(true);
		//the previous window needs to know about this crap
		setupgearpanel();
		combatscript.spawncombatpcforinventory(walkscript.mainpc, walkscript.initialsceneview);
	}

	public void clickbacktoclassselect()
	{
		ChooseClassPanel.gameObject.SetActive(true);
		AcceptClassButton.gameObject.SetActive(true);
		ChooseGearPanel.gameObject.SetActive(false);
		AcceptGearButton.gameObject.SetActive(false);
	}

	public void clickcharcreationdone()
	{
	
		ChooseGearPanel.gameObject.SetActive(false);
		AcceptGearButton.gameObject.SetActive(false);
		// The inventory preview PC spawned in cliackacceptclass is despawned before free roaming
		// starts.
		combatscript.despawncombatpcforinventory(walkscript.mainpc);
		walkscript.ttstart();
	}

	public void infodonefirsttime()
	{
		ChooseClassPanel.gameObject.SetActive(true);
	}

	#region configinventorypanel

	public void configgearpanel()
	{
		//get stuff from the equip panel

		GameObject inventoryscrollpanel = GameObject.Find("Inventory Scroll Panel");
		characterdetails = GameObject.Find("Character Text").GetComponent<TextMeshProUGUI>();
		powersummary = GameObject.Find("Summary Text").GetComponent<TextMeshProUGUI>();
		movestyletxt = GameObject.Find("Movement Style Text").GetComponent<TextMeshProUGUI>();
		invmovestyleimg = GameObject.Find("Movement Class Icon").transform.GetChild(0).GetComponent<Image>();
		attackstyletxt = GameObject.Find("Combat Style Text").GetComponent<TextMeshProUGUI>();
		invattackstyleimg = GameObject.Find("Combat Class Icon").transform.GetChild(0).GetComponent<Image>();

		//three equipment slots first, these are easy
		equipslotimg[0] = GameObject.Find("Equipment Slot Right Hand").transform.GetChild(0).GetComponent<RawImage>();
		equipslotimg[1] = GameObject.Find("Equipment Slot Left Hand").transform.GetChild(0).GetComponent<RawImage>();
		equipslotimg[2] = GameObject.Find("Equipment Slot Armor").transform.GetChild(0).GetComponent<RawImage>();

		setupstackoguiicons(attackpowerimg, "Combat Power Icon");

		setupstackoguiicons(movepowerimg, "Movement Power Icon");

		setupstackoguiicons(boosterslotimg, "Combat Booster");

		// All 24 draggable panels must exist and be active at config time, because setgearbyclass
		// later reaches every index.
		setupdraggableinvitems(dragpanelimg, dragpanelobjects, "Draggable Inventory Panel");

		//slotrects for comparing stuff
		gearslotrects[0] = equipslotimg[0].rectTransform;
		gearslotrects[1] = equipslotimg[1].rectTransform;
		gearslotrects[2] = equipslotimg[2].rectTransform;
	}

	public void setgearslot(int islottoset, Equipment geartoset)
	{
		//slottoset = 0 for combat, 1 for second wargear, 2 for armor
		slotequip[islottoset] = geartoset;
		// Anything that is not armor is treated as wargear, so other Equipment subtypes would
		// leave thisgear null here.
		armor thisarmor = geartoset as armor;
		//get the raw image it's linked to, show the image
		if (thisarmor)
		{
			equipslotimg[islottoset].texture = thisarmor.armorbooster.txicon;
		}
		else
		{
			wargear thisgear = geartoset as wargear;
			equipslotimg[islottoset].texture = thisgear.txwargear;
		}
	}

	private void setgearbyclass()
	{
		//setup list of available gear based on class
		int iarmorcheck = 0;
		int iwargearcheck = 0;
		int igearnumber = 0;

		//iterate through entire panel, until the panel is filled or the gear runs out
		while (igearnumber < dragpanelequip.Length && (iwargearcheck < allwargear.Length || iarmorcheck < allarmor.Length))
		{
			//disable the gear object here on first pass
			dragpanelobjects[igearnumber].SetActive(false);

			//if under the numbers, put in records, if not, move to armor
			if (iwargearcheck < allwargear.Length)
			{
				//this is a fair bit of work
				//for each piece of gear, get the enum type, get class we need, match to get some boolean
				bool bavailable = checkgearbyclass(allwargear[iwargearcheck]);
				//rinse and repeat, pretty nifty
				if (bavailable)
				{
					dragpanelobjects[igearnumber].SetActive(true);
					dragpanelequip[igearnumber] = allwargear[iwargearcheck];
					dragpanelimg[igearnumber].texture = allwargear[iwargearcheck].txwargear;
					igearnumber++;
				}
			}
			// The extra slot count check is needed because the wargear step may have just filled
			// the last slot.
			if (iarmorcheck < allarmor.Length && igearnumber < dragpanelobjects.Length)
			{
				//this is a fair bit of work
				//for each piece of gear, get the enum type, get class we need, match to get some boolean
				bool bavailable = checkgearbyclass(allarmor[iarmorcheck]);
				//rinse and repeat, pretty nifty
				if (bavailable)
				{
					dragpanelobjects[igearnumber].SetActive(true);
					dragpanelequip[igearnumber] = allarmor[iarmorcheck];
					dragpanelimg[igearnumber].texture = allarmor[iarmorcheck].armorbooster.txicon;
					igearnumber++;
				}
			}
			//increment these
			iarmorcheck++;
			iwargearcheck++;

		}

		//if we're done and there's more slots left over, turn off those gameobjects
		while (igearnumber < dragpanelobjects.Length)
		{
			dragpanelobjects[igearnumber].SetActive(false);
			igearnumber++;
		}
	}

	bool checkgearbyclass(Equipment geartocheck)
	{
		equipmenttype gear;

		//equipment type get
		armor checkarmor = geartocheck as armor;
		if (checkarmor)
		{
			gear = checkarmor.thisequipmenttype;
		}
		else
		{
			wargear checkgear = geartocheck as wargear;
			gear = checkgear.thisequipmenttype;
		}
		cclass currentclass = walkscript.mainpc.CombatClass.classval;

		//eliminate the NA GEAR CLASS
		if (gear == equipmenttype.NA)
		{
			return false;
		}

		// Unarmed and Any gear fits every class.
		if (gear == equipmenttype.Unarmed || gear == equipmenttype.Any)
		{
			return true;
		}

		//go through and check this stuff
		//melee check
		if (currentclass == cclass.Warrior || currentclass == cclass.Warrior || currentclass == cclass.Rogue || currentclass == cclass.Berserker
			|| currentclass == cclass.PhaseBlade || currentclass == cclass.Paladin || currentclass == cclass.Zealot || currentclass == cclass.Guardian || currentclass == cclass.Wyrden)
		{
			if (gear == equipmenttype.Melee)
			{
				return true;
			}
		}

		if (currentclass == cclass.Grenadier || currentclass == cclass.Ranger || currentclass == cclass.Seeker || currentclass == cclass.VoidSniper)
		{
			if (gear == equipmenttype.Archer)
			{
				return true;
			}
		}

		if (currentclass == cclass.Warmage || currentclass == cclass.Sorcerer || currentclass == cclass.Druid || currentclass == cclass.Wizard)
		{
			if (gear == equipmenttype.Mage)
			{
				return true;
			}
		}

		return false;
	}


	public void setupgearpanel()
	{
		//the inventory panel when it's first opened
		//get gear if it has it, if not known here it's guaranteed to be for tutorial fighters

		//equip gear on model
		Equipment oEquip = walkscript.mainpc.modelscript.rags;
		armor oarmor = oEquip as armor;
		wargear owargear = walkscript.mainpc.modelscript.unarmed;
		walkscript.mainpc.modelscript.newwargear(owargear, walkscript.mainpc, true); //combat weapon = unarmed
		walkscript.mainpc.modelscript.newwargear(owargear, walkscript.mainpc, false); //second wargear = unarmed
		setgearslot(2, oEquip);
		walkscript.mainpc.modelscript.newarmor(oarmor, walkscript.mainpc);

		//character description for now, later could be the character story
		characterdetails.text = walkscript.mainpc.CombatClass.classname + "\n" + walkscript.mainpc.CombatClass.classdescription;
		setgearslot(0, walkscript.mainpc.wargear1);
		setgearslot(1, walkscript.mainpc.wargear2);
		setgearslot(2, walkscript.mainpc.currentarmor);

		//set up shortlist of gear based on class
		setgearbyclass();

		//get combat boosters stored
		boosterpowers = walkscript.mainpc.boosters;
		//set icons for these ones
		for (int i = 0; i < boosterpowers.Length; i++)
		{
			boosterslotimg[i].texture = boosterpowers[i].txicon;
		}

		//attack style btw
		invattackstyleimg.sprite = walkscript.mainpc.attackstyle.spriteportrait;

		attackingpowers = walkscript.mainpc.attackstyle.attacks;
		attackstyletxt.text = walkscript.mainpc.attackstyle.sname;

		// Same rule for attacks: up to 4 are shown, and more than 4 throws.
		for (int i = 0; i < attackingpowers.Length; i++)
		{
			attackpowerimg[i].texture = attackingpowers[i].txicon;
		}

		//same for move style
		invmovestyleimg.sprite = walkscript.mainpc.movestyle.spriteportrait;

		movepowers = walkscript.mainpc.movestyle.moves;
		movestyletxt.text = walkscript.mainpc.movestyle.sname;
		//ignore the first move because it's basic move
		for (int i = 0; i < movepowerimg.Length; i++)
		{
			movepowerimg[i].texture = movepowers[i + 1].txicon;
		}
	}

	//function to setup different inventory slots
	private void setupstackoguiicons(RawImage[] arraytosetup, string sbasesearchname)
	{
		// Icons are found as base name plus " 1" to " n", and the RawImage is the first child of
		// each found object.
		for (int i = 0; i < arraytosetup.Length; i++)
		{
			int checkicon = i + 1;
			string sicon = string.Empty + checkicon;
			GameObject oicon = GameObject.Find(sbasesearchname + " " + sicon);
			RectTransform rectofslot = oicon.GetComponent<RectTransform>();

			//get the raw image component to adjust the texture
			arraytosetup[i] = rectofslot.GetChild(0).GetComponent<RawImage>();
		}
	}

	private void setupdraggableinvitems(RawImage[] arraytosetup, GameObject[] objectarraytosetup, string sbasesearchname)
	{
		for (int i = 0; i < arraytosetup.Length; i++)
		{
			//for draggables, there's one more level of gameobjectryness
			int checkicon = i + 1;
			string sicon = string.Empty + checkicon;
			GameObject othisslot = GameObject.Find(sbasesearchname + " " + sicon);
			objectarraytosetup[i] = othisslot;
			RectTransform rectofslot = othisslot.GetComponent<RectTransform>();
			// Draggable items keep their image two levels down, under the first child of the first
			// child.
			arraytosetup[i] = rectofslot.GetChild(0).GetChild(0).GetComponent<RawImage>();
		}
	}

	#endregion configinventorypanel
	#endregion configstuff
	#region buttoneffects
	//custom scripts attached to clicky effect listeners for buttons to get more info

	public void clickgendertoggle(int igender)
	{
		// Toggle 1 passes true to gender and any other value passes false.
		if (igender == 1)
		{
			modelscript.gender(walkscript.mainpc, true);
		}
		else
		{
			modelscript.gender(walkscript.mainpc, false);
		}
	}

	public void changename(string snewname)
	{
		walkscript.mainpc.sname = snewname;
		//and the dialog script name
		walkscript.mainpc.ttpcscript.GetComponent<PcDialogue>().overrideName = snewname;
	}

	public void dragunderway(int idraggableicon, PointerEventData data)
	{
		for (int i = 0; i < gearslotrects.Length; i++)
		{
			// Slots under the pointer are selected during a drag to give hover feedback; nothing
			// is equipped until the drop.
			if (RectTransformUtility.RectangleContainsScreenPoint(gearslotrects[i], data.position))
			{
				Button parentoficon = gearslotrects[i].parent.GetComponent<Button>();
				parentoficon.Select();
			}
		}
	}

	//when icon is dropped, see if it overlaps any of the other icons
	//requires index of the dropped icon and the data attached to the event to feed to pointfinder
	public void dropicon(int idraggableicon, PointerEventData data)
	{
		Equipment dropped = dragpanelequip[idraggableicon];
		for (int i = 0; i < gearslotrects.Length; i++)
		{
			//if pointer is within rect of slot
			if (RectTransformUtility.RectangleContainsScreenPoint(gearslotrects[i], data.position))
			{
				//check to see if it can go in there
				armor thisarmor = dropped as armor;
				//wargear can go in wargear slots
				if (i < 2 && thisarmor == null)
				{
					wargear thiswargear = dropped as wargear;
					//check for shield
					if (i == 0 && thiswargear.thiswargeartype == wargeartypes.Shield)
					{
						return;
					}
					if (i == 0 && thiswargear.thiswargeartype == wargeartypes.Bow)
					{
						return;
					}
					if (i == 1 && thiswargear.thiswargeartype == wargeartypes.ArrowQuiver)
					{
						return;
					}

					//which one to change?
					if (i == 0)
					{
						walkscript.mainpc.modelscript.newwargear(thiswargear, walkscript.mainpc, true);
					}
					else
					{
						walkscript.mainpc.modelscript.newwargear(thiswargear, walkscript.mainpc, false);
					}
					setgearslot(i, dropped);
					// After an item is equipped, boosters are refreshed because the PC's booster
					// list can change with its gear, and the accept button is rechecked.
					refreshboosters();
					checkifenoughgear();
					// The loop stops after the first slot that takes the item, so an item is never
					// equipped twice from overlapping rects.
					break;
				}
				if (i == 2 && thisarmor != null)
				{
					setgearslot(i, dropped);
					walkscript.mainpc.modelscript.newarmor(thisarmor, walkscript.mainpc);
					refreshboosters();
					checkifenoughgear();
					break;
				}
			}
		}
	}

	private void checkifenoughgear()
	{
		//if no armor, can't accept gear
		if (walkscript.mainpc.currentarmor.thisequipmenttype == equipmenttype.NA)
		{
			return;
		}
		//if bows, two bows before accept
		if (walkscript.mainpc.FightingStyle == WeaponStyles.BowArrow)
		{
			if (walkscript.mainpc.wargear1.thisequipmenttype != equipmenttype.Archer || walkscript.mainpc.wargear2.thisequipmenttype != equipmenttype.Archer)
			{
				return;
			}
		}

		//only get here if there's two wargear and one armor
		//activate the layerdone button
		AcceptGearButton.gameObject.SetActive(true);
	}

	//event handler to fire when inventory is changed to make sure power icon arrays are updated
	private void refreshboosters()
	{
		boosterpowers = walkscript.mainpc.boosters;
		//set icons for these ones
		for (int i = 0; i < boosterpowers.Length; i++)
		{
			boosterslotimg[i].texture = boosterpowers[i].txicon;
		}
	}

	//display equipment info, mouseover
	public void mouseoverequipmentslot(int igearinfoindex)
	{
		Equipment thisequip = slotequip[igearinfoindex];
		mouseoverequipment(thisequip);
	}

	public void mouseoverequipmentlist(int idraggableindex)
	{
		Equipment thisequip = dragpanelequip[idraggableindex];
		mouseoverequipment(thisequip);
	}

	public void mouseoverequipment(Equipment thisequipment)
	{
		combatbooster power1 = null;
		combatbooster power2 = null;
		string spowername = string.Empty;
		// An empty slot or panel entry passes null and the summary text stays as it was.
		if (thisequipment == null)
			return;

		armor thisarmor = thisequipment as armor;
		if (thisarmor != null)
		{
			power1 = thisarmor.armorbooster;
			spowername = string.Empty;
		}
		else
		{
			wargear thiswargear = thisequipment as wargear;
			spowername = thiswargear.swargearname;
			power1 = thiswargear.firstbooster;
			power2 = thiswargear.secondbooster;
			// A wargear's name is only shown when it has a second booster; with one booster only
			// that booster's line is shown.
			if (power2 == null)
			{
				spowername = string.Empty;
			}
		}
		mouseovericoninfo(spowername, power1, power2, string.Empty);
	}

	public void mouseoverattack(int ipowerindex)
	{
		//get the combat power
		combatpower thispower = attackingpowers[ipowerindex];
		mouseoverpower(thispower);
	}

	public void mouseovermove(int ipowerindex)
	{
		//get the combat power
		combatpower thispower = movepowers[ipowerindex + 1];
		mouseoverpower(thispower);
	}

	public void mouseoverbooster(int ipowerindex)
	{
		//get the combat power
		combatpower thispower = boosterpowers[ipowerindex];
		mouseoverpower(thispower);
	}

	public void mouseoverpower(combatpower thispower)
	{
		//no mouse click needed to get this info only here
		string spowername = string.Empty;
		string smousestuff = "Click icon for full info";
		mouseovericoninfo(spowername, thispower, null, smousestuff);
	}

	public void mouseinfoattack(int ipowerindex)    //mouse click
	{
		//get the combat power
		combatpower thispower = attackingpowers[ipowerindex];
		setupstatwindow(thispower);
	}

	public void mouseinfomove(int ipowerindex)      //mouse click
	{
		//get the combat power
		combatpower thispower = movepowers[ipowerindex + 1];
		setupstatwindow(thispower);
	}

	public void mouseinfobooster(int ipowerindex)   //mouse click
	{
		//get the combat power
		combatpower thispower = boosterpowers[ipowerindex];
		setupstatwindow(thispower);
	}

	//this is for the attackmove panel on the stat info panel
	public void mouseinfoattackmove()
	{
		combatattack attackinfo = powerbeingviewed as combatattack;
		setupstatwindow(attackinfo.attackmove);
	}

	//clickable info boxes in combat
	public void mouseinfoattackbane(int iindex)
	{
		//attack box bane lists would be in box for each type of bane clause
		banedata thisbane = infopanelcurrentbanedata[iindex];
		setupstatwindow(thisbane);
	}

	public void mouseinfoPCbane(int iindex)
	{
		mouseinfobane(true, iindex);
	}

	public void mouseinfoNPCbane(int iindex)
	{
		mouseinfobane(false, iindex);
	}

	//actually set it up here, needs to know if it's a baseinfo bane for button or combatsheet bane for the tooltipbox only
	public void mouseinfobane(bool bispc, int iindex)
	{
		banedata thisbane;
		if (bispc)
		{
			//in combat or not
			if (combatmaster.bisincombat)
			{
				//combat sheet
				charactercombatsheet script = walkmaster.oselectedpc.GetComponent<charactercombatsheet>();
				thisbane = script.banelist[iindex];
			}
			else
			{
				//characterbasesheet
				clickoncharacter script = walkmaster.oselectedpc.GetComponent<clickoncharacter>();
				thisbane = script.characterscript.basebanelist[iindex];
			}
		}
		else
		{
			//in combat or not
			if (combatmaster.bisincombat)
			{
				//combat sheet
				charactercombatsheet script = walkmaster.oselectednpc.GetComponent<charactercombatsheet>();
				thisbane = script.banelist[iindex];
			}
			else
			{
				//characterbasesheet
				characterbasesheet script = walkmaster.oselectednpc.GetComponent<characterbasesheet>();
				thisbane = script.banelist[iindex];
			}
		}
		setupstatwindow(thisbane);
	}


	public void mouseovermovestyleicon()
	{
		powersummary.text = walkscript.mainpc.movestyle.sfulldescript;
	}

	public void mouseoverattackstyleicon()
	{
		powersummary.text = walkscript.mainpc.attackstyle.sfulldescript;
	}

	public void mouseoverclassicon()
	{
		powersummary.text = walkscript.mainpc.CombatClass.classdescription;
	}

	public void mouseoffinfoicon()
	{
		powersummary.text = "Choose equipment and review powers. Mouseover the icons to see what different options can do.";
	}

	//shared function
	//if sname is string.empty,ignore it
	private void mouseovericoninfo(string sname, combatpower power1, combatpower power2, string send)
	{
		// An empty name or end string is left out, so no blank lines are added; power1 must not be
		// null.
		if (sname != string.Empty)
		{
			sname = sname + "\n";
		}
		//got the powers, extract text info and send to the panel
		string sshortdesc = sname + power1.sname + ": " + power1.sshortdesc;
		if (power2)
		{
			sshortdesc = sshortdesc + "\n" + power2.sname + ": " + power2.sshortdesc;
		}
		if (send != string.Empty)
		{
			sshortdesc = sshortdesc + "\n" + send;
		}
		powersummary.text = sshortdesc;
    }

    #endregion info
    #region windowopenclose

	//info box stuff
	//just turn the InfoBox off and on
	//let's just do it through the new configurable infopanel stuff
	public void closeinfowindow()
	{
		InfoPanel.gameObject.SetActive(false);
		InfoButton.gameObject.SetActive(true);
		// The first time the info window closes it opens the class chooser for character creation
		// instead of giving control back to free roaming.
		if (!binfoalreadyclosed)
		{
			//firstrun of the inventorypanel
			binfoalreadyclosed = true;
			infodonefirsttime();
		}
		else
		{
			//trigger default tt controls
			walkmaster.bisOvergui = false;
			print("closing info window, bisuvoergui is now: " + walkmaster.bisOvergui);
			print("TTcontrols SET TO TRUE<<<<<<<<<<<<<<<<<<<");
			walkmaster.bttcontrolson = true;
		}
	}

	public void openinfowindow()
	{
		//stop tt controls
		walkmaster.bisOvergui = true;
		print("TTcontrols SET TO FALSE<<<<<<<<<<<<<<<<<<<");
		walkmaster.bttcontrolson = false;
		InfoPanel.gameObject.SetActive(true);
		InfoButton.gameObject.SetActive(false);
	}

    #endregion windowopenclose
    #region turnorder
    //turn order info
    public void turnorderinfo()
    {
        //stop tt controls
        walkmaster.bisOvergui = true;
        print("TTcontrols SET TO FALSE<<<<<<<<<<<<<<<<<<<");
        walkmaster.bttcontrolson = false;
        TurnInfoPanel.gameObject.SetActive(true);
    }

    public void closeturnorderinfo()
    {
        //trigger default tt controls
        walkmaster.bisOvergui = false;
        print("TTcontrols SET TO TRUE<<<<<<<<<<<<<<<<<<<");
        walkmaster.bttcontrolson = true;
        TurnInfoPanel.gameObject.SetActive(false);
    }

    public void closestatinfowindow()
	{
		StatInfoPanel.gameObject.SetActive(false);
		// Closing the stat window gives control back only after the first info window has closed,
		// so character creation keeps the GUI in charge.
		if (binfoalreadyclosed)
		{
			//trigger default tt controls
			walkmaster.bisOvergui = false;
			print("close stat info window: " + walkmaster.bisOvergui);
			print("TTcontrols SET TO TRUE<<<<<<<<<<<<<<<<<<<");
			walkmaster.bttcontrolson = true;
		}
	}

	public void openstatinfowindow()
	{
		StatInfoPanel.gameObject.SetActive(true);
		// Opening any info window marks the pointer as over the GUI and turns off free roaming
		// controls, and closing it turns them back on.
		walkmaster.bisOvergui = true;
		print("TTcontrols SET TO FALSE<<<<<<<<<<<<<<<<<<<");
		walkmaster.bttcontrolson = false;

	}
    #endregion turnorder
    #region statinfowindow

    public void setupstatwindow(combatpower thispower)
	{
		openstatinfowindow();
		powerbeingviewed = thispower;
		//attack info panel, sub panels
		Statattacksubtype.gameObject.SetActive(false);
		Statmovesubtype.gameObject.SetActive(false);
		Statbanesubtype.gameObject.SetActive(false);
		//bane clauses for the attacks/booster clauses
		Statbaneclauses.gameObject.SetActive(true);
		// Every bane clause row is hidden first, so only the rows the chosen power fills are
		// shown.
		foreach (GameObject thisclause in baneclauseinfos)
		{
			thisclause.SetActive(false);
		}

		//setup the info panel according to what the power is
		//is the power an attack, move, or booster
		if (thispower is combatbooster)
		{
			Statattacksubtype.gameObject.SetActive(true);
			setboosterinfo(thispower as combatbooster);
			return;
		}

		if (thispower is combatmove)
		{
			Statmovesubtype.gameObject.SetActive(true);
			setmoveinfo(thispower as combatmove);
			return;
		}

		//else is an attack
		Statattacksubtype.gameObject.SetActive(true);
		setattackinfo(thispower as combatattack);

	}

	public void setupstatwindow(banedata thisbane)
	{
		openstatinfowindow();
		//show the clauses
		Statbaneclauses.gameObject.SetActive(true);
		//attack info panel
		Statattacksubtype.gameObject.SetActive(false);
		Statmovesubtype.gameObject.SetActive(false);
		Statbanesubtype.gameObject.SetActive(true);

		// Every banedata passed here is cast to combatbane, so another subtype would arrive as
		// null.
		setbaneinfo(thisbane as combatbane);

	}

	private void configstatinfopanels()
	{
		//get the holder for info on attack
		//part one: shared crap
		statinfotitle = GameObject.Find("Stat Info Title Text").GetComponent<TextMeshProUGUI>();
		statintoicon = GameObject.Find("Stat Info Title Icon").GetComponent<RawImage>();
		statinfoupperleft = GameObject.Find("Stat Info Upper Left Text").GetComponent<TextMeshProUGUI>();
		statinfolowerleft = GameObject.Find("Stat Info Lower Left Text").GetComponent<TextMeshProUGUI>();

		//shared stuff, bane and move and attack clauses
		baneclauseinfos.Add(GameObject.Find("Bane Clause 1"));
		baneclauseimgs.Add(GameObject.Find("Bane Clause Info Icon 1").GetComponent<RawImage>());
		baneclausetext.Add(GameObject.Find("Bane Clause Info Text 1").GetComponent<TextMeshProUGUI>());
		baneclauseinfos.Add(GameObject.Find("Bane Clause 2"));
		baneclauseimgs.Add(GameObject.Find("Bane Clause Info Icon 2").GetComponent<RawImage>());
		baneclausetext.Add(GameObject.Find("Bane Clause Info Text 2").GetComponent<TextMeshProUGUI>());
		baneclauseinfos.Add(GameObject.Find("Bane Clause 3"));
		baneclauseimgs.Add(GameObject.Find("Bane Clause Info Icon 3").GetComponent<RawImage>());
		baneclausetext.Add(GameObject.Find("Bane Clause Info Text 3").GetComponent<TextMeshProUGUI>());
		baneclauseinfos.Add(GameObject.Find("Bane Clause 4"));
		baneclauseimgs.Add(GameObject.Find("Bane Clause Info Icon 4").GetComponent<RawImage>());
		baneclausetext.Add(GameObject.Find("Bane Clause Info Text 4").GetComponent<TextMeshProUGUI>());
		baneclauseinfos.Add(GameObject.Find("Bane Clause 5"));
		baneclauseimgs.Add(GameObject.Find("Bane Clause Info Icon 5").GetComponent<RawImage>());
		baneclausetext.Add(GameObject.Find("Bane Clause Info Text 5").GetComponent<TextMeshProUGUI>());



		configattackinfopanel();
		configmoveinfopanel();
		configbaneinfopanel();
	}

	private void configattackinfopanel()
	{
		//get the attack info text from the panels
		//attack panel
		attackstatinfotext = GameObject.Find("Attack Stat Info Text").GetComponent<TextMeshProUGUI>();
		attackmoveimg = GameObject.Find("Attack Move Info Icon").GetComponent<RawImage>();
		attackmovedata = GameObject.Find("Attack Move Info Text").GetComponent<TextMeshProUGUI>();
	}

	private void configmoveinfopanel()
	{
		//move panel
		movestatinfotext = GameObject.Find("Move Stat Info Text").GetComponent<TextMeshProUGUI>();
	}

	private void configbaneinfopanel()
	{
		//bane panel
		baneinteractionstext = GameObject.Find("Bane Interactions Info Text").GetComponent<TextMeshProUGUI>();
		banestatinfotext = GameObject.Find("Bane Stat Info Text").GetComponent<TextMeshProUGUI>();
	}

	//gets info on attack, setsup stat info panel for viewing
	private void setattackinfo(combatattack thisattack)
	{
		// The attack move row is hidden first and only shown when the power has an attack move, so
		// the previous power's move does not linger.
		attackmovedata.transform.parent.gameObject.SetActive(false);
		statinfotitle.text = "Attack Power: " + thisattack.sname;
		statintoicon.texture = thisattack.txicon;
		statinfoupperleft.text = thisattack.sshortdesc;
		statinfolowerleft.text = thisattack.sflavquote;
		attackstatinfotext.text = thisattack.powerinfo();

		//attackmove
		if (thisattack.attackmove)
		{
			attackmovedata.transform.parent.gameObject.SetActive(true);
			attackmoveimg.texture = thisattack.attackmove.txicon;
			attackmovedata.text = thisattack.attackmove.sname + ": " + thisattack.attackmove.sshortdesc;
		}

		//it's tricky to get the proper inflicted bane info
		infopanelcurrentbanedata = new List<banedata>();
		List<string> sclauses = new List<string>();
		foreach (combatclauseaddbane thisclause in thisattack.banelist)
		{
			banedata[] banestoset;
			string[] banestoDisplat;
			thisclause.inflictedbanesinfo(out banestoDisplat, out banestoset);
			foreach (banedata thisbane in banestoset)
			{
				infopanelcurrentbanedata.Add(thisbane);
			}
			foreach (string sbaneclause in banestoDisplat)
			{
				sclauses.Add(sbaneclause);
			}
		}
		//populate clause info
		for (int i = 0; i < infopanelcurrentbanedata.Count && i < 5; i++)
		{
			baneclauseinfos[i].SetActive(true);
			baneclauseimgs[i].texture = infopanelcurrentbanedata[i].tbanepic;
			baneclausetext[i].text = sclauses[i];
		}
	}

	private void setboosterinfo(combatbooster thisbooster)
	{
		attackmovedata.transform.parent.gameObject.SetActive(false);
		statinfotitle.text = "Booster Power: " + thisbooster.sname;
		statintoicon.texture = thisbooster.txicon;
		statinfoupperleft.text = thisbooster.sshortdesc;
		statinfolowerleft.text = thisbooster.sflavquote;
		attackstatinfotext.text = thisbooster.powerinfo();

		//attackmove
		if (thisbooster.attackmove)
		{
			attackmovedata.transform.parent.gameObject.SetActive(true);
			attackmoveimg.texture = thisbooster.attackmove.txicon;
			attackmovedata.text = thisbooster.attackmove.sname + ": " + thisbooster.attackmove.sshortdesc;
		}

		//it's tricky to get the proper inflicted bane info
		infopanelcurrentbanedata = new List<banedata>();
		List<string> sclauses = new List<string>();
		foreach (combatclauseaddbane thisclause in thisbooster.banelist)
		{
			banedata[] banestoset;
			string[] banestoDisplat;
			thisclause.inflictedbanesinfo(out banestoDisplat, out banestoset);
			foreach (banedata thisbane in banestoset)
			{
				infopanelcurrentbanedata.Add(thisbane);
			}
			foreach (string sbaneclause in banestoDisplat)
			{
				sclauses.Add(sbaneclause);
			}
		}
		//populate clause info
		for (int i = 0; i < infopanelcurrentbanedata.Count && i < 5; i++)
		{
			baneclauseinfos[i].SetActive(true);
			baneclauseimgs[i].texture = infopanelcurrentbanedata[i].tbanepic;
			baneclausetext[i].text = sclauses[i];
		}
	}

	//same thing, now for moves
	private void setmoveinfo(combatmove thismove)
	{
		//overview info
		statinfotitle.text = "Move Power: " + thismove.sname;
		statintoicon.texture = thismove.txicon;
		statinfoupperleft.text = thismove.sshortdesc;
		statinfolowerleft.text = thismove.sflavquote;
		//move stuff
		movestatinfotext.text = thismove.powerinfo();

		//it's tricky to get the proper inflicted bane info
		infopanelcurrentbanedata = new List<banedata>();
		List<string> sclauses = new List<string>();
		// reactiongrids must have an entry for every reaction clause in the same order, because
		// iclause indexes it next to the clause list.
		int iclause = 0;
		//go through all the listed clauses
		foreach (combatclauseaddbane thisclause in thismove.reactionclauselist)
		{
			banedata[] banestoset;
			string[] banestoDisplat;
			thisclause.inflictedbanesinfo(out banestoDisplat, out banestoset);
			//need to collect the grid icon that this is on so we can write the clause properly
			string sgrid = thismove.reactiongrids[iclause].ToString();
			foreach (banedata thisbane in banestoset)
			{
				infopanelcurrentbanedata.Add(thisbane);
			}
			foreach (string sbaneclause in banestoDisplat)
			{
				// Each move clause is prefixed with its grid, for example a grid value "Front" and
				// clause "inflicts Burn" gives "Front inflicts Burn".
				sclauses.Add(sgrid + " " + sbaneclause);
			}
			iclause++;
		}
		//populate clause info
		for (int i = 0; i < infopanelcurrentbanedata.Count && i < 5; i++)
		{
			baneclauseinfos[i].SetActive(true);
			baneclauseimgs[i].texture = infopanelcurrentbanedata[i].tbanepic;
			baneclausetext[i].text = sclauses[i];
		}

	}

	//for bane info
	private void setbaneinfo(combatbane thisbane)
	{
		// The bane is stored so the interaction toggles can read its lists later.
		banebeingviewed = thisbane;
		baneinteractionstext.text = "Banes and Boons interact and combo with each other in various ways. Click the buttons below to see info on this here and in the colum to the right.";
		if (thisbane.bisBoon)
			statinfotitle.text = "Boon: " + thisbane.sbanename;
		else
			statinfotitle.text = "Bane: " + thisbane.sbanename;
		statintoicon.texture = thisbane.tbanepic;
		statinfoupperleft.text = thisbane.sbanedescription;
		statinfolowerleft.text = thisbane.sbaneflav;
		banestatinfotext.text = thisbane.baneinfo();
		//populate clause info
		foreach (GameObject thisclause in baneclauseinfos)
		{
			thisclause.SetActive(false);
		}
		
	}

	//baneinteraction toggle

	//this is the toggle function for the baneinteraction buttons
	//going to stupidly hard code this on bane types
	public void clickbaneintertoggle(int itoggle)
	{
		// Toggles 1 to 8 each choose one interaction list of the viewed bane; any other value
		// leaves the previous list in infopanelcurrentbanedata and an empty clause suffix.
		string sclause = string.Empty;
		if (itoggle == 1)
		{
			// The chosen list is also stored in infopanelcurrentbanedata, so clicking a clause row
			// opens the bane it shows.
			infopanelcurrentbanedata = banebeingviewed.resistantbanes;
			if (infopanelcurrentbanedata.Count == 0)
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " is not resisted by any known banes.";
			}
			else
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " is resised by these banes- if they're already in on the target, it won't be placed at all!";
			}
			sclause = " resists " + banebeingviewed.sbanename;
		}

		if (itoggle == 2)
		{
			infopanelcurrentbanedata = banebeingviewed.removedbanes;
			if (infopanelcurrentbanedata.Count == 0)
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " does not remove any known banes.";
			}
			else
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " removes the first of thse banes that it finds on the target, erasing them completly!";
			}
			sclause = " is removed by " + banebeingviewed.sbanename;
		}

		if (itoggle == 3)
		{
			infopanelcurrentbanedata = banebeingviewed.upgradingbanes;
			if (infopanelcurrentbanedata.Count == 0)
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " Is not upgraded by any known banes.";
			}
			else
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " is upgraded if it's placed on a target that has one of these banes.";
			}
			sclause = " upgrades " + banebeingviewed.sbanename;
		}

		if (itoggle == 4)
		{
			infopanelcurrentbanedata = banebeingviewed.upgradebanes;
			if (infopanelcurrentbanedata.Count == 0)
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " is not upgraded to any known banes.";
			}
			else
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " is upgraded to this bane if an upgrade is triggered by a specified bane.";
			}
			sclause = " results from an upgrade to " + banebeingviewed.sbanename;
		}

		if (itoggle == 5)
		{
			infopanelcurrentbanedata = banebeingviewed.resistedbanes;
			if (infopanelcurrentbanedata.Count == 0)
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " does not resist any known banes.";
			}
			else
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " resists these banes if they're inflicted after it is placed, preventing them from being placed.";
			}
			sclause = " is resisted by " + banebeingviewed.sbanename;
		}

		if (itoggle == 6)
		{
			infopanelcurrentbanedata = banebeingviewed.removingbanes;
			if (infopanelcurrentbanedata.Count == 0)
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " is not removed by any known banes.";
			}
			else
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " is removed if one of these banes is placed on the target after it.";
			}
			sclause = " removes " + banebeingviewed.sbanename;
		}

		if (itoggle == 7)
		{
			infopanelcurrentbanedata = banebeingviewed.upgradedbanes;
			if (infopanelcurrentbanedata.Count == 0)
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " does not upgrade any known banes.";
			}
			else
			{
				baneinteractionstext.text = banebeingviewed.sbanename + " upgrades these banes if they're placed on a target which already has it.";
			}
			sclause = " is upgraded by " + banebeingviewed.sbanename;
		}

		if (itoggle == 8)
		{
			infopanelcurrentbanedata = banebeingviewed.upgradeablebanes;
			if (infopanelcurrentbanedata.Count == 0)
			{
				baneinteractionstext.text = "No known banes are upgraded to " + banebeingviewed.sbanename;
			}
			else
			{
				baneinteractionstext.text = "Another bane can be upgraded to " + banebeingviewed.sbanename + " if an upgrade is triggered by a spcified bane.";
			}
			sclause = " is upgraded to " + banebeingviewed.sbanename;
		}

		//set the clauses up
		foreach (GameObject thisclause in baneclauseinfos)
		{
			thisclause.SetActive(false);
		}
		for (int i = 0; i < infopanelcurrentbanedata.Count && i < 5; i++)
		{
			baneclauseinfos[i].SetActive(true);
			baneclauseimgs[i].texture = infopanelcurrentbanedata[i].tbanepic;
			// Each row reads as the listed bane's name followed by the clause, for example "Burn
			// resists" plus the viewed bane's name.
			baneclausetext[i].text = infopanelcurrentbanedata[i].sbanename + sclause;
		}
	}

	#endregion statinfowindow
	#region charactertip
	//for the mouseover toolbox that gets all old needed info on mouseover pc or npc
	public void pcguidetails()
	{
        charactercombatsheet combatsheet = walkmaster.oselectedpc.GetComponent<charactercombatsheet>();
        basecharacterinfo pccharinfo = walkmaster.oselectedpc.GetComponent<clickoncharacter>().characterscript;
        PCfullnametext.text = pccharinfo.sfullname;
        PCporttrait.sprite = pccharinfo.CombatClass.classsprite;
        if (combatmaster.bisincombat)
        {
            PCinfotext.text = "Hit Points: " + combatsheet.ihitpoints + " Level " + combatsheet.ilevel
                           + "\n Melee Defence: " + combatsheet.imeleedefence + "\n Ranged Defence: " + combatsheet.irangeddefence
                           + " Accuracy: " + combatsheet.iaccuracy + "\n Stealth/Challenge: " + combatsheet.iaggro;

        }
        else
        {
            PCinfotext.text = pccharinfo.scbasedescript;
        }

        // In combat, a PC that is not the active mover gets a notice before its stats, and when
        // all attacks are blocked for the active mover the text is replaced by the warning.
        if (walkmaster.oselectedobject != walkmaster.oactivemover && combatmaster.bisincombat)
        {
            //add a mesasge saying not is turn ordered
            PCinfotext.text = "Not their turn! \n" + PCinfotext.text;
        }
        if (walkmaster.oselectedobject == walkmaster.oactivemover && combatmaster.ballattacksblocked)
        {
            PCinfotext.text = "[b]This Ranged attack is blocked by melee threat from a nearby combatant![/b]\n You'll have to use a booster that can dodge threat if you want to attack from here with a ranged attack.";
        }

    }
    

    public void npcguidetails()
    {
        NPCnametext.transform.parent.parent.gameObject.SetActive(true);
        charactercombatsheet combatsheet = walkmaster.oselectednpc.GetComponent<charactercombatsheet>();
        basecharacterinfo npccharinfo = walkmaster.oselectednpc.GetComponent<clickoncharacter>().characterscript;
        NPCnametext.text = npccharinfo.sfullname;
        NPCporttrait.sprite = npccharinfo.spportrait;
        if (combatmaster.bisincombat)
        {
            NPCinfotext.text = "Hit Points: " + combatsheet.ihitpoints + " Level " + combatsheet.ilevel
                           + " \n Melee Defence: " + combatsheet.imeleedefence + " Ranged Defence: " + combatsheet.irangeddefence
                           + " \n Accuracy: " + combatsheet.iaccuracy;
        }
        else
        {
            NPCinfotext.text = npccharinfo.scbasedescript;
        }
    }

    public void refreshcharacterbanes(GameObject ochar)
    {
        //get the char info
        banedata[] banestodisplay;
        charactercombatsheet charsheet = ochar.GetComponent<charactercombatsheet>();
        basecharacterinfo charinfo = ochar.GetComponent<clickoncharacter>().characterscript;
        //need to get the banes in the bane hud
        //bane array for character selected

        if (combatmaster.bisincombat){
            //get bane array from combat sheet
            banestodisplay = charsheet.banelist;
        }
        else //basechar sheet
        {
            banestodisplay = charinfo.basebanelist;
        }

        //got band list one way or the other
        for (int i = 0; i < 5; i++)
        {

            if (banestodisplay[i] != null)
            {
                //get the PC or NPC image, set it active, load the icon
                if (ochar == walkmaster.oactivepc || ochar == walkmaster.oselectedobject || ochar == walkmaster.oselectednpc || ochar == walkmaster.oselectedpc)
                {

                    // A character without a combat sheet, as outside combat, always goes to the
                    // NPC icon row.
                    if (charsheet && charsheet.bispc)
                    {
                        //pc bane lists
                        PCbanes[i].gameObject.SetActive(true);
                        PCbanes[i].transform.GetChild(0).GetComponent<RawImage>().texture = banestodisplay[i].tbanepic;

                    }
                    else
                    {
                        NPCbanes[i].gameObject.SetActive(true);
                        NPCbanes[i].transform.GetChild(0).GetComponent<RawImage>().texture = banestodisplay[i].tbanepic;
                    }
                }
            }
            else  //banedata null
            {
                //set character or NPC to off
                if (ochar == walkmaster.oactivepc || ochar == walkmaster.oselectedobject || ochar == walkmaster.oselectednpc || ochar == walkmaster.oselectedpc)
                {
                    if (charsheet && charsheet.bispc)
                    {
                        //pc bane lists
                        PCbanes[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        NPCbanes[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    //for combatbane mouseovers
    public void NPCcombatbanemouseover(int iindex)
    {
        combatbanemouseover(false, iindex);
    }
    public void PCcombatbanemouseover(int iindex)
    {
        combatbanemouseover(true, iindex);
    }
    //restores the character info
    public void NPCcombatguimouseoff()
    {
        npcguidetails();
    }
    public void PCcombatguimouseoff()
    {
        pcguidetails();
    }

    /// <summary>
    /// Hovering a bane icon puts the bane name and description in the tooltip's name and info
    /// fields; mousing off refreshes them from the character again.
    /// </summary>
    private void combatbanemouseover(bool bispc, int iindex)
    {
        //variables vary on bane target
        banedata thisbane;
        TextMeshProUGUI charname;
        TextMeshProUGUI charinfo;
        if (bispc)
        {
           charname = PCfullnametext;
           charinfo = PCinfotext;
            //in combat or not
            if (combatmaster.bisincombat)
            {
                //combat sheet
                charactercombatsheet script = walkmaster.oselectedpc.GetComponent<charactercombatsheet>();
                thisbane = script.banelist[iindex];
            }
            else
            {
                //characterbasesheet
                clickoncharacter script = walkmaster.oselectedpc.GetComponent<clickoncharacter>();
                thisbane = script.characterscript.basebanelist[iindex];
            }
        }
        else   //its an NPC
        {
            charname = NPCnametext;
            charinfo = NPCinfotext;
            //in combat or not
            if (combatmaster.bisincombat)
            {
                //combat sheet
                charactercombatsheet script = walkmaster.oselectednpc.GetComponent<charactercombatsheet>();
                thisbane = script.banelist[iindex];
            }
            else
            {
                //characterbasesheet
                characterbasesheet script = walkmaster.oselectednpc.GetComponent<characterbasesheet>();
                thisbane = script.banelist[iindex];
            }
        }
        charname.text = thisbane.sbanename;
        charinfo.text = thisbane.sbanedescription;

    }




    #endregion charactertip
    #region testscenestuff
    //test scene stuff here for the buttons, the real method is obviously from the custom scene select later
    public void quitdemo()
    {
        Application.Quit();
    }
    public void reloaddemo()
    {
		//currently only one basic scene
		Application.LoadLevel(0);
	}
    #endregion testscenestuff

    public void testmousemove(bool mouseon)
    {
        if (mouseon)
        {
            print(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>mouse on panel");
        }
        else
        {
            print(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>mouse off panel");
        }
    }

}
