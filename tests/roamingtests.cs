/*
 * Drives the demo after character creation or during a fight. It checks party and target
 * selection, hover HUDs, walking to a clicked point, the info and stat windows, bane interaction
 * lists, tooltips, dialogue hooks, and reload and quit. Each test starts from game.roaming or
 * game.fighting and reads results from scene text, toggles, icons and walkmaster statics.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class roamingtests
{
	[Fact]
	public void free_roaming_selects_walks_hovers_and_opens_and_closes_windows()
	{
		game g = game.roaming();
		// The party toggles list the four PCs in order, and the second toggle shows its class
		// sprite.
		Assert.Equal(new[] { "Aria", "Bram", "Cato", "Dane" }, Enumerable.Range(1, 4).Select(i => game.text("PC Select Toggle " + i, "Name Text")));
		Assert.Equal("Warrior Sprite", demohost.find("PC Select Toggle 2").transform.Find("Background").GetComponent<Image>().sprite.name);
		Assert.Equal("Aria", walkmaster.oselectedpc.name);
		// Pressing a party toggle moves the selection, fills the PC name line with name and class,
		// and turns the previous toggle off.
		g.run("press \"PC Select Toggle 3\"");
		Assert.Equal("Cato", walkmaster.oselectedpc.name);
		Assert.Equal("Cato the Ranger", game.text("PC Name Text"));
		Assert.False(game.get<Toggle>("PC Select Toggle 1").isOn);
		// A bane put on Grub from dialogue shows as the first NPC bane icon once Grub is clicked.
		g.run("call U1 walkmaster inflictbanefromdialogue Burn Grub", "clickon Grub");
		Assert.Equal("Grub", walkmaster.oselectednpc.name);
		Assert.Equal("Grub the Goblin blocks the road.", game.text("NPC Info Text"));
		Assert.Equal("Burn Icon", game.get<RawImage>("NPC Bane Icon 1").texture.name);
		Assert.True(game.shown("NPC Bane Icon 1"));
		g.run("hover Grub");
		Assert.Equal("Grub HP 12", game.text("Grub HUD Text"));
		// Hovering a second NPC hides the first one's HUD.
		g.run("hover Vex");
		Assert.False(game.shown("Grub HUD"));
		Assert.True(game.shown("Vex HUD"));
		Vector3 vstart = demohost.find("Cato").transform.position;
		// Forty frames give Cato time to walk. He should stop at the focus point's x, 10 short on
		// z, with his height unchanged; the third argument is the precision in decimal places.
		g.run("click 400 100", "frames 40");
		Assert.Equal(walkmaster.vfocus.x, demohost.find("Cato").transform.position.x, 3);
		Assert.Equal(walkmaster.vfocus.z - 10, demohost.find("Cato").transform.position.z, 3);
		Assert.Equal(vstart.y, demohost.find("Cato").transform.position.y, 3);
		// While any of the three windows is open, walking control is off; a single Escape closes
		// all three and restores it.
		g.run("call U1 universalgui openinfowindow", "call U1 universalgui turnorderinfo", "call U1 universalgui setupstatwindow Slash");
		Assert.True(game.shown("Info Panel") && game.shown("Turn Order Panel") && game.shown("Stat Info Panel"));
		Assert.False(walkmaster.bttcontrolson);
		g.run("key Escape");
		Assert.False(game.shown("Info Panel") || game.shown("Turn Order Panel") || game.shown("Stat Info Panel"));
		Assert.True(walkmaster.bttcontrolson);
	}

	[Fact]
	public void stat_window_shows_powers_their_attack_moves_and_clauses_and_banes()
	{
		game g = game.roaming();
		// Hit and Run carries an attack move, and mouseinfoattackmove switches the window to that
		// move's own view.
		g.run("call U1 universalgui setupstatwindow \"Hit and Run\"");
		Assert.Equal("Attack Power: Hit and Run", game.text("Stat Info Title Text"));
		Assert.Equal("Step Back: Bonus move of 2 cells", game.text("Attack Move Info Text"));
		g.run("call U1 universalgui mouseinfoattackmove");
		Assert.Equal("Move Power: Step Back", game.text("Stat Info Title Text"));
		Assert.Equal("Moves up to 2 cells", game.text("Move Stat Info Text"));
		// Fireball has no attack move, so that row is hidden. Its two bane clauses fill the first
		// rows and the third row stays hidden.
		g.run("call U1 universalgui setupstatwindow Fireball");
		Assert.False(game.shown("Attack Move Row"));
		Assert.Equal(new[] { "inflicts Burn for 2 rounds", "inflicts Slow for 1 rounds" }, new[] { game.text("Bane Clause Info Text 1"), game.text("Bane Clause Info Text 2") });
		Assert.False(game.shown("Bane Clause 3"));
		// A clause with a condition puts the condition before the bane.
		g.run("call U1 universalgui setupstatwindow \"Charge Leap\"");
		Assert.Equal("Threatened inflicts Slow for 1 rounds", game.text("Bane Clause Info Text 1"));
		g.run("call U1 universalgui setupstatwindow \"Smoke Bomb\"");
		Assert.Equal("Booster Power: Smoke Bomb", game.text("Stat Info Title Text"));
		Assert.Contains("Dodges threat", game.text("Attack Stat Info Text"));
		// Blessed on Aria is titled as a boon, with the bane panel shown but no clause rows;
		// Soaked on Vex, reached after selecting Vex, is titled as a bane.
		g.run("call U1 walkmaster inflictbanefromdialogue Blessed Aria", "call U1 universalgui mouseinfoPCbane 0");
		Assert.Equal("Boon: Blessed", game.text("Stat Info Title Text"));
		Assert.True(game.shown("Stat Bane Panel"));
		Assert.False(game.shown("Bane Clause 1"));
		g.run("call U1 walkmaster inflictbanefromdialogue Soaked Vex", "call U1 universalgui closestatinfowindow", "call U1 universalgui selectnpc Vex", "call U1 universalgui mouseinfoNPCbane 0");
		Assert.Equal("Bane: Soaked", game.text("Stat Info Title Text"));
	}

	[Fact]
	public void bane_interaction_toggles_show_each_list_of_the_viewed_bane()
	{
		game g = game.roaming();
		g.run("call U1 universalgui setupstatwindow Burn");
		// One entry per toggle, in order; null means the first clause row must be hidden for that
		// list. Each press replaces the list shown, so only the first row is checked.
		string[] rows = { "Soaked resists Burn", null, "Oiled upgrades Burn", "Inferno results from an upgrade to Burn", null, "Soaked removes Burn", null, null };
		for (int i = 0; i < 8; i++)
		{
			g.run("press \"Bane Interaction Toggle " + (i + 1) + "\"");
			Assert.Equal(rows[i] != null, game.shown("Bane Clause 1"));
			if (rows[i] != null) Assert.Equal(rows[i], game.text("Bane Clause Info Text 1"));
		}
		// Toggle 8 is the last one pressed in the loop, and its empty list is explained in the
		// summary line instead; toggle 2 gives its own empty message.
		Assert.Equal("No known banes are upgraded to Burn", game.text("Bane Interactions Info Text"));
		g.run("press \"Bane Interaction Toggle 2\"");
		Assert.Equal("Burn does not remove any known banes.", game.text("Bane Interactions Info Text"));
		// Following a bane from the list moves the window to that bane, and toggle 5 then reads
		// the clause from Soaked's side.
		g.run("press \"Bane Interaction Toggle 1\"", "call U1 universalgui mouseinfoattackbane 0");
		Assert.Equal("Bane: Soaked", game.text("Stat Info Title Text"));
		g.run("press \"Bane Interaction Toggle 5\"");
		Assert.Equal("Burn is resisted by Soaked", game.text("Bane Clause Info Text 1"));
	}

	[Fact]
	public void character_tooltips_show_banes_on_hover_and_restore_on_mouse_off()
	{
		game g = game.roaming();
		g.run("call U1 walkmaster inflictbanefromdialogue Burn Aria", "call U1 walkmaster inflictbanefromdialogue Stun Grub", "call U1 universalgui selectnpc Grub");
		// Bane mouseovers replace the PC and NPC name and info lines with the bane's own, and
		// mouseoff puts the characters' names back.
		g.run("call U1 universalgui PCcombatbanemouseover 0", "call U1 universalgui NPCcombatbanemouseover 0");
		Assert.Equal(new[] { "Burn", "Takes fire damage each round." }, new[] { game.text("PC Name Text"), game.text("PC Info Text") });
		Assert.Equal(new[] { "Stun", "Dazed by a blow." }, new[] { game.text("NPC Name Text"), game.text("NPC Info Text") });
		g.run("call U1 universalgui PCcombatguimouseoff", "call U1 universalgui NPCcombatguimouseoff");
		Assert.Equal(new[] { "Aria", "Grub the Goblin" }, new[] { game.text("PC Name Text"), game.text("NPC Name Text") });
		// The test expects refreshing Aria's banes to fill the NPC bane row with her Burn icon.
		g.run("call U1 universalgui refreshcharacterbanes Aria");
		Assert.Equal("Burn Icon", game.get<RawImage>("NPC Bane Icon 1").texture.name);
		// OnHovering true and false show and hide Grub's HUD directly, without a mouse event.
		g.run("call Grub clickoncharacter OnHovering true");
		Assert.True(game.shown("Grub HUD"));
		g.run("call Grub clickoncharacter OnHovering false");
		Assert.False(game.shown("Grub HUD"));
	}

	[Fact]
	public void dialogue_hooks_reach_the_conversation_the_characters_and_the_camera()
	{
		game g = game.roaming();
		// Starting a conversation hides the party row, shows a portrait frame, takes away walking
		// control and makes Grub the selected NPC; the end hook restores the layout.
		g.run("call Grub ConversationTrigger OnUse");
		Assert.False(game.shown("PC Select Row"));
		Assert.True(game.shown("PC Portrait Frame"));
		Assert.False(walkmaster.bttcontrolson);
		Assert.Equal("Grub", walkmaster.oselectednpc.name);
		g.run("call Grub ontriggerconvoextra OnConversationEnd Aria");
		Assert.True(game.shown("PC Select Row"));
		Assert.False(game.shown("PC Portrait Frame"));
		// The shortened Gr still reaches Grub, whose animator gets both the general gesture flag
		// and the named one; Vex, who is not named, gets neither.
		g.run("call U1 walkmaster gestureindialogue wave Gr", "call U1 walkmaster gestureindialogue nod Dane");
		Assert.True(game.get<Animator>("Grub").GetBool("gesture") && game.get<Animator>("Grub").GetBool("wave"));
		Assert.True(game.get<Animator>("Dane").GetBool("nod"));
		Assert.False(game.get<Animator>("Vex").GetBool("gesture"));
		// The bark is checked only through console output.
		Assert.Contains("Vex barks: Vex Greeting", g.run("call U1 walkmaster bark \"Vex Greeting\" Vex"));
		g.run("call U1 walkmaster setnpcboosterfromdialogue \"Smoke Bomb\" Vex", "call U1 walkmaster inflictbanefromdialogue Slow Vex");
		Assert.Equal("Smoke Bomb", game.get<basecharacterinfo>("Vex").boosters[0].name);
		Assert.Equal("Slow", game.get<basecharacterinfo>("Vex").basebanelist[0].name);
		g.run("call U1 walkmaster selectspeaker Dane");
		Assert.Equal("Dane", walkmaster.oselectedpc.name);
		// One frame is run before the camera target's position is compared with Bram's.
		g.run("call U1 walkmaster selectspeaker Vex", "call U1 walkmaster setcameraontarget Bram", "frames 1");
		Assert.Equal("Vex", walkmaster.oselectednpc.name);
		Assert.Equal(demohost.find("Bram").transform.position.x, demohost.find("Camera Target").transform.position.x);
	}

	[Fact]
	public void quit_ends_and_reload_even_in_a_fight_builds_the_scene_again_out_of_combat()
	{
		game g = game.fighting();
		// A reload started from a fight prints its level load and rebuilds the scene with the info
		// panel up and Aria's class cleared, so the full creation can be run again.
		Assert.Contains("loading level 0", g.run("call U1 universalgui reloaddemo"));
		Assert.True(game.shown("Info Panel"));
		Assert.Null(game.get<basecharacterinfo>("Aria Data").CombatClass);
		g.run(game.creation);
		g.run("press \"PC Select Toggle 2\"", "clickon Grub");
		Assert.Equal("Bram", walkmaster.oactivepc.name);
		Assert.Equal("Grub the Goblin", game.text("NPC Name Text"));
		// The print command must report no error line after the rebuilt scene has been used.
		Assert.DoesNotContain("error:", g.run("print"));
		g.run("call U1 universalgui quitdemo");
		// quitdemo is checked only through the host's quit flag.
		Assert.True(g.host.bquit);
	}
}
