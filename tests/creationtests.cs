/*
 * Tests character creation by driving the demo's own GUI commands and then reading scene text,
 * icons, toggles and Aria's data. The class is derived from the fighting toggle and the movement
 * toggle taken together. The gear panel then applies slot rules and only allows accepting once the
 * gear is complete. classchosen gives the tests a starting point just past class selection, and
 * listed reads back which gear a class is offered. Every test builds a new game, so it starts from
 * reset statics and a freshly loaded scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class creationtests
{
	/// <summary>
	/// Closes the info window, presses the given fighting and movement toggles, then accepts the
	/// class, which leaves the session on the gear panel. The toggle numbers go straight into the
	/// toggle names.
	/// </summary>
	private static game classchosen(string sfighting, string smovement)
	{
		game g = new game();
		g.run("call U1 universalgui closeinfowindow", "press \"Fighting Style Toggle " + sfighting + "\"", "press \"Movement Style Toggle " + smovement + "\"", "call U1 universalgui cliackacceptclass");
		return g;
	}

	[Fact]
	public void class_choice_shows_the_combo_class_and_gives_it_to_the_main_pc()
	{
		game g = new game();
		g.run("call U1 universalgui closeinfowindow", "press \"Fighting Style Toggle 3\"");
		// Fighting Style Name 1 keeps showing Sword and Shield after toggle 3 is pressed, while
		// the description follows the pressed toggle. The accept button stays hidden because no
		// movement style has been picked yet.
		Assert.Equal("Sword and Shield", game.text("Fighting Style Name 1"));
		Assert.Equal("The Bow and Arrow fighting style: Quick Shot, Aimed Shot, Point Blank, Oil Arrow.", game.text("Fighting Style Description Text"));
		Assert.False(game.shown("Accept Class Button"));
		// Fighting toggle 3 with movement toggle 2 gives a Ranger. The choice is written into
		// Aria's data, not only shown on screen.
		g.run("press \"Movement Style Toggle 2\"");
		Assert.Equal("Ranger", game.text("Class Name Text"));
		Assert.Equal("Fights with Bow and Arrow and moves by Stealth.", game.text("Class Description Text"));
		Assert.Equal("Ranger Sprite", game.get<Image>("Accept Class Sprite").sprite.name);
		Assert.True(game.shown("Accept Class Button"));
		basecharacterinfo aria = game.get<basecharacterinfo>("Aria Data");
		Assert.Equal(cclass.Ranger, aria.CombatClass.classval);
		Assert.Equal(WeaponStyles.BowArrow, aria.FightingStyle);
		Assert.Equal("Stealth", aria.movestyle.sname);
	}

	[Fact]
	public void the_class_follows_a_change_of_either_style()
	{
		game g = new game();
		// Bow with Stealth is first a Ranger, fighting toggle 1 then turns it into a Rogue, and
		// movement toggle 4 then gives a Guardian, so each press derives the class again from both
		// current styles.
		g.run("call U1 universalgui closeinfowindow", "press \"Fighting Style Toggle 3\"", "press \"Movement Style Toggle 2\"", "press \"Fighting Style Toggle 1\"");
		Assert.Equal("Rogue", game.text("Class Name Text"));
		g.run("press \"Movement Style Toggle 4\"");
		Assert.Equal("Guardian", game.text("Class Name Text"));
		Assert.Equal(cclass.Guardian, game.get<basecharacterinfo>("Aria Data").CombatClass.classval);
	}

	[Fact]
	public void gear_panel_equips_by_the_slot_rules_and_ends_in_free_roaming()
	{
		game g = classchosen("3", "2");
		basecharacterinfo aria = game.get<basecharacterinfo>("Aria Data");
		Assert.True(game.shown("Choose Gear Panel"));
		Assert.Equal("Ranger\nFights with Bow and Arrow and moves by Stealth.", game.text("Character Text"));
		// A new Ranger starts with nothing equipped: an Unarmed weapon and Rags armor, Fists in
		// both hand booster slots and the Ranger focus in the first slot.
		Assert.Equal("Unarmed", aria.wargear1.swargearname);
		Assert.Equal("Rags", aria.currentarmor.name);
		Assert.Equal(new[] { "Ranger Focus Icon", "Fists Icon", "Fists Icon", "Threadbare Icon" }, Enumerable.Range(1, 4).Select(i => game.get<RawImage>("Combat Booster Image " + i).texture.name));
		Assert.Equal("Quick Shot Icon", game.get<RawImage>("Combat Power Icon Image 1").texture.name);
		Assert.Equal("Stealth Dash Icon", game.get<RawImage>("Movement Power Icon Image 1").texture.name);
		Assert.True(game.shown("Aria Combat(Clone)"));
		// dragunderway only moves the UI selection to the slot under the drag; the gear itself
		// changes only on dropicon.
		g.run("call U1 universalgui dragunderway 2 \"Equipment Slot Left Hand\"");
		Assert.Equal("Equipment Slot Left Hand", UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
		g.run("call U1 universalgui dropicon 2 \"Equipment Slot Left Hand\"", "call U1 universalgui dropicon 4 \"Equipment Slot Right Hand\"");
		Assert.Equal(new[] { "Quiver", "Long Bow" }, new[] { aria.wargear1.swargearname, aria.wargear2.swargearname });
		// Two equipped pieces give two weapon models on Aria, and the second booster image follows
		// the newly equipped gear.
		Assert.Equal(2, game.get<weaponpoints>("Aria").wargearmodels.Count);
		Assert.Equal("Quick Draw Icon", game.get<RawImage>("Combat Booster Image 2").texture.name);
		// Hover summaries give a name and a short line; mouseoffinfoicon clears the hover before
		// going back to class select.
		g.run("call U1 universalgui mouseoverequipmentlist 0");
		Assert.Equal("Fists: Boosts the attack", game.text("Summary Text"));
		g.run("call U1 universalgui mouseoverattack 1");
		Assert.Equal("Aimed Shot: Ranged attack, 3 damage\nClick icon for full info", game.text("Summary Text"));
		g.run("call U1 universalgui mouseoffinfoicon", "call U1 universalgui clickbacktoclassselect");
		Assert.True(game.shown("Choose Class Panel"));
		// Accepting the class again leads back to the gear panel, and the test expects the second
		// weapon to be Unarmed again. Gender and name changes show on the body models and in the
		// dialogue name.
		g.run("call U1 universalgui cliackacceptclass", "press \"Gender Toggle 2\"", "call U1 universalgui changename Ash");
		Assert.False(demohost.find("Aria").transform.Find("Male Body").gameObject.activeSelf);
		Assert.True(demohost.find("Aria").transform.Find("Female Body").gameObject.activeSelf);
		Assert.Equal("Ash", aria.sname);
		Assert.Equal("Ash", game.get<PcDialogue>("Aria").overrideName);
		Assert.Equal("Unarmed", aria.wargear2.swargearname);
		// The first four creation steps are the class choice already made, so skipping them runs
		// only the three gear drops and the accept press.
		g.run(game.creation.Skip(4).ToArray());
		Assert.False(game.shown("Choose Gear Panel"));
		// Leaving creation removes the combat preview clone, shows the new name on the first party
		// toggle and gives walking control back.
		Assert.Null(GameObject.Find("Aria Combat(Clone)"));
		Assert.Equal("Ash", game.text("PC Select Toggle 1", "Name Text"));
		Assert.True(walkmaster.bttcontrolson);
	}

	[Fact]
	public void slot_rules_keep_shields_and_bows_from_the_right_hand_quivers_from_the_left_and_armor_to_its_slot()
	{
		// Each drop is first tried in a slot the rules refuse, and the gear must stay as it was;
		// only the mirrored drops land.
		game g = classchosen("1", "1");
		basecharacterinfo aria = game.get<basecharacterinfo>("Aria Data");
		g.run("call U1 universalgui dropicon 3 \"Equipment Slot Right Hand\"", "call U1 universalgui dropicon 4 \"Equipment Slot Left Hand\"", "call U1 universalgui dropicon 1 \"Equipment Slot Armor\"");
		Assert.Equal(new[] { "Unarmed", "Unarmed", "Rags" }, new[] { aria.wargear1.name, aria.wargear2.name, aria.currentarmor.name });
		g.run("call U1 universalgui dropicon 3 \"Equipment Slot Left Hand\"", "call U1 universalgui dropicon 1 \"Equipment Slot Right Hand\"", "call U1 universalgui dropicon 4 \"Equipment Slot Armor\"");
		Assert.Equal(new[] { "Short Sword", "Tower Shield", "Plate" }, new[] { aria.wargear1.name, aria.wargear2.name, aria.currentarmor.name });
		// A new game resets the statics and reloads the scene, so Aria's data must be fetched
		// again. For the Ranger, the pairing that works in the other test is refused with the
		// hands reversed.
		g = classchosen("3", "2");
		aria = game.get<basecharacterinfo>("Aria Data");
		g.run("call U1 universalgui dropicon 2 \"Equipment Slot Right Hand\"", "call U1 universalgui dropicon 4 \"Equipment Slot Left Hand\"");
		Assert.Equal(new[] { "Unarmed", "Unarmed" }, new[] { aria.wargear1.name, aria.wargear2.name });
	}

	[Fact]
	public void the_gear_list_holds_what_the_class_can_use()
	{
		// The expected lists are in panel order, because Assert.Equal compares the sequences item
		// by item. Every class gets Unarmed, Tumble and Lucky Charm.
		string[] melee = { "Unarmed", "Short Sword", "Tumble", "Tower Shield", "Bulwark", "Great Axe", "Lucky Charm" };
		string[] archer = { "Unarmed", "Tumble", "Long Bow", "Camouflage", "Quiver", "Lucky Charm" };
		string[] mage = { "Unarmed", "Tumble", "Arcane Ward", "Fire Staff", "Spell Book", "Lucky Charm" };
		// The returned game is not kept, because listed reads the current scene through
		// demohost.find.
		classchosen("2", "3");
		Assert.Equal(melee.Select(n => n + " Icon"), listed());
		classchosen("3", "4");
		Assert.Equal(archer.Select(n => n + " Icon"), listed());
		classchosen("4", "1");
		Assert.Equal(mage.Select(n => n + " Icon"), listed());
	}

	private static string[] listed()
	{
		// Scans all 24 inventory panels and keeps only the visible ones, returning their icon
		// texture names in panel order; a hidden panel is skipped rather than read.
		return Enumerable.Range(1, 24).Where(i => game.shown("Draggable Inventory Panel " + i)).Select(i => game.get<RawImage>("Draggable Image " + i).texture.name).ToArray();
	}

	[Fact]
	public void accept_gear_needs_armor_and_for_bows_two_pieces_of_archer_gear()
	{
		game g = classchosen("3", "2");
		// A quiver and a bow without armor are not enough to accept.
		g.run("call U1 universalgui dropicon 2 \"Equipment Slot Left Hand\"", "call U1 universalgui dropicon 4 \"Equipment Slot Right Hand\"");
		Assert.False(game.shown("Accept Gear Button"));
		// The button stays hidden after icon 5 replaces the right-hand piece, even once armor is
		// on. Putting icon 4 back shows it, which matches the need for two pieces of archer gear.
		g.run("call U1 universalgui dropicon 5 \"Equipment Slot Right Hand\"", "call U1 universalgui dropicon 1 \"Equipment Slot Armor\"");
		Assert.False(game.shown("Accept Gear Button"));
		g.run("call U1 universalgui dropicon 4 \"Equipment Slot Right Hand\"");
		Assert.True(game.shown("Accept Gear Button"));
		// A class without a bow only needs armor before the button appears.
		g = classchosen("1", "1");
		g.run("call U1 universalgui dropicon 2 \"Equipment Slot Armor\"");
		Assert.True(game.shown("Accept Gear Button"));
	}

	[Fact]
	public void the_first_close_of_the_info_window_opens_the_class_chooser_and_later_ones_give_back_control()
	{
		game g = new game();
		// The first close leads to class selection with walking still off. A later open and close
		// gives control back, leaves the over-GUI flag cleared and brings the info button back.
		g.run("call U1 universalgui closeinfowindow");
		Assert.True(game.shown("Choose Class Panel"));
		Assert.False(walkmaster.bttcontrolson);
		g.run("call U1 universalgui openinfowindow", "call U1 universalgui closeinfowindow");
		Assert.True(walkmaster.bttcontrolson);
		Assert.False(walkmaster.bisOvergui);
		Assert.True(game.shown("Info Button"));
	}
}
