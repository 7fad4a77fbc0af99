/*
 * xUnit tests that play the combat scene through the game host and check the results by object
 * name. Each test starts from game.fighting() or game.roaming() and feeds run() text commands:
 * press a named button, clickon a named cell or object, or call a method of a named object's
 * script with arguments. After the commands, the tests assert on combatmaster and walkmaster
 * state, on the flags of grid cells, and on GUI texts, icons and toggles. Turn counts depend on a
 * fixed round of six combatants, Aria, Bram, Cato, Dane, Grub and Vex, starting with Aria Combat.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class combattests
{
	/// <summary>
	/// Looked up on every use rather than cached, so a test that starts a second fight with
	/// game.fighting() reads the combat master of the new scene.
	/// </summary>
	private static combatmaster cm { get { return game.get<combatmaster>("C1 Combat Master"); } }
	/// <summary>
	/// Cells are named by x first, then z; cell(1, 2) is the object "Cell 1 2".
	/// </summary>
	private static gridcellscript cell(int x, int z) { return game.get<gridcellscript>("Cell " + x + " " + z); }
	/// <summary>
	/// Returns the names of the current grid's cells that pass the test, in the grid's own cell
	/// order, which is the order the asserted arrays expect.
	/// </summary>
	private static string[] marked(System.Func<gridcellscript, bool> mark) { return cm.currentcombatgrid.cells.Where(mark).Select(c => c.name).ToArray(); }
	private static charactercombatsheet sheet(string sname) { return game.get<charactercombatsheet>(sname); }
	private static string turnover = "press \"Turn Over Button\"";

	//ends the turns of the combatants before the one wanted, each with Move Complete then Forfeit Attack
	private static void skipturns(game g, int iturns)
	{
		// One count per combatant: skipturns(g, 3) from Bram's turn passes Bram, Cato and Dane,
		// leaving Grub to move, as the first test checks.
		for (int i = 0; i < iturns; i++) g.run(turnover, turnover);
	}

	[Fact]
	public void combat_begins_moves_the_active_pc_and_passes_the_turn_on_to_the_foes()
	{
		game g = game.fighting();
		Assert.True(combatmaster.bisincombat);
		// During combat the roaming Aria object is hidden and her Aria Combat copy takes her
		// place.
		Assert.False(game.shown("Aria"));
		Assert.True(game.shown("Aria Combat") && game.shown("PC Select Toggle 4"));
		Assert.Equal("Aria Combat", cm.currentcombatant.name);
		Assert.Equal(cell(1, 2), game.get<charactercombatmovement>("Grub").homegrid);
		Assert.Equal("Move Complete", game.text("Turn Over Text"));
		Assert.Equal("Stealth Walk Icon", game.get<Image>("Attack Move Icon 1").sprite.name);
		Assert.True(cell(1, 1).bmoverange);
		g.run("clickon \"Cell 1 0\"");
		Assert.Equal(cell(1, 0), game.get<charactercombatmovement>("Aria Combat").homegrid);
		Assert.Null(cell(0, 0).whosingrid);
		g.run(turnover);
		Assert.Equal(PcActionTypes.Attack, cm.currentpcactiontype);
		Assert.Equal("Forfeit Attack", game.text("Turn Over Text"));
		Assert.Equal("Ranger Focus Icon", game.get<Image>("Booster Icon 1").sprite.name);
		Assert.Equal("Quick Shot", cm.currentattack.name);
		// Grub's cell 1 2 is within Quick Shot's reach from Cell 1 0, but Cell 5 2 is not.
		Assert.True(cell(1, 2).battackrange && !cell(5, 2).battackrange);
		g.run(turnover);
		Assert.Equal("Bram Combat", walkmaster.oactivemover.name);
		// Bram, Cato and Dane are skipped, so the foe Grub moves while Dane Combat stays the
		// active PC.
		skipturns(g, 3);
		Assert.Equal("Grub", walkmaster.oactivemover.name);
		Assert.Equal("Dane Combat", walkmaster.oactivepc.name);
		Assert.Equal("Charge Walk Icon", game.get<Image>("Attack Move Icon 1").sprite.name);
		// Grub and Vex are skipped, which closes the round of six and returns the turn to Aria.
		skipturns(g, 2);
		Assert.Equal("Aria Combat", cm.currentcombatant.name);
	}

	[Fact]
	public void move_range_reaches_through_open_cells_only()
	{
		game g = game.fighting();
		// Only three cells are open to Aria's first move; the asserts below show that Stealth Dash
		// reaches further but not into occupied or closed cells such as Grub's Cell 1 2.
		Assert.Equal(new[] { "Cell 1 0", "Cell 1 1", "Cell 2 1" }, marked(c => c.bmoverange));
		g.run("press \"Attack Move Button 2\"");
		Assert.Equal(5, cm.imovesleft);
		Assert.True(cell(3, 0).bmoverange && cell(2, 3).bmoverange);
		Assert.False(cell(1, 3).bmoverange || cell(2, 0).bmoverange || cell(1, 2).bmoverange);
	}

	[Fact]
	public void moves_are_spent_and_locked_in_and_none_left_ends_the_move()
	{
		game g = game.fighting();
		g.run("press \"Attack Move Button 2\"", "clickon \"Cell 1 1\"");
		// Stealth Dash starts with 5 moves, and reaching Cell 1 1 spends 2 of them, which leaves
		// 3.
		Assert.Equal(3, cm.imovesleft);
		Assert.Equal("Stealth Dash", cm.lockedinmove.name);
		// Once a move is spent it is locked in, so the other move buttons and Attack First are
		// hidden.
		Assert.False(game.shown("Attack Move Button 2") || game.shown("Attack First Button"));
		g.run("press \"Attack Move Button 1\"", "clickon \"Cell 3 1\"");
		// Switching to move button 1 keeps the count: 3 minus the 2 cells to Cell 3 1 leaves 1, so
		// only the four neighbours of Cell 3 1 stay in range.
		Assert.Equal(1, cm.imovesleft);
		Assert.Equal(new[] { "Cell 2 1", "Cell 3 0", "Cell 3 2", "Cell 4 1" }, marked(c => c.bmoverange));
		// Spending the last move ends the move phase and starts the attack as the second action,
		// and the locked-in move is cleared.
		g.run("clickon \"Cell 3 0\"");
		Assert.Equal(PcActionTypes.Attack, cm.currentpcactiontype);
		Assert.True(cm.bsecondationbeingtaken);
		Assert.Null(cm.lockedinmove);
	}

	[Fact]
	public void threat_comes_from_melee_foes_next_to_a_combatant()
	{
		game g = game.fighting();
		Assert.True(sheet("Cato Combat").bisthreatened);
		Assert.False(sheet("Grub").bisthreatened);
		// Cell 1 1 is next to Grub's Cell 1 2, so Aria and Grub now threaten each other.
		g.run("press \"Attack Move Button 2\"", "clickon \"Cell 1 1\"");
		Assert.True(sheet("Aria Combat").bisthreatened);
		Assert.True(sheet("Grub").bisthreatened);
		// Cell 2 1 touches Cell 1 2 only diagonally, and both threats are gone, so diagonal
		// neighbours do not count.
		g.run("clickon \"Cell 2 1\"");
		Assert.False(sheet("Aria Combat").bisthreatened || sheet("Grub").bisthreatened);
	}

	[Fact]
	public void ranged_attacks_next_to_a_melee_foe_are_greyed_until_a_booster_dodges_threat()
	{
		game g = game.fighting();
		skipturns(g, 2);
		// Two skips give the turn to Cato, who starts next to a melee foe, and this press ends his
		// move.
		g.run(turnover);
		Assert.False(game.get<Toggle>("Attack Move Button 1").enabled);
		Assert.Equal("Cancel Icon", game.get<Image>("Attack Move Icon 1").sprite.name);
		Assert.Equal("Point Blank", cm.currentattack.name);
		g.run("call \"Attack Move Button 1\" rightclickturnbuttons OnHover true");
		Assert.StartsWith("[b]This Ranged attack is blocked", game.text("PC Info Text"));
		// The greyed button does nothing, so the current attack stays Point Blank.
		g.run("press \"Attack Move Button 1\"");
		Assert.Equal("Point Blank", cm.currentattack.name);
		// Booster 4 lifts the block on the ranged attack, and Booster 1 then brings the block
		// back.
		g.run("press \"Booster Button 4\"", "press \"Attack Move Button 1\"");
		Assert.True(game.get<Toggle>("Attack Move Button 1").enabled);
		Assert.Equal("Quick Shot", cm.currentattack.name);
		Assert.False(combatmaster.ballattacksblocked);
		g.run("press \"Booster Button 1\"");
		Assert.Equal("Point Blank", cm.currentattack.name);
		// Calling presscombatbutton directly on the greyed slot 0 sets ballattacksblocked.
		g.run("call \"C1 Combat Master\" managecombatgui presscombatbutton 0 Attack");
		Assert.True(combatmaster.ballattacksblocked);
		g.run("clickon \"Cell 1 2\"");
		// With every attack blocked, clicking Grub does no damage (12 is his starting figure, as
		// the GUI test shows) and Cato keeps the turn.
		Assert.Equal(12, sheet("Grub").ihitpoints);
		Assert.Equal("Cato Combat", cm.currentcombatant.name);
	}

	[Fact]
	public void combat_texts_and_turn_buttons_reach_the_gui_and_the_fsm()
	{
		game g = game.fighting();
		g.run("call \"Attack Move Button 2\" rightclickturnbuttons OnHover true");
		Assert.Equal(new[] { "Stealth Dash", "Moves 5 cells" }, new[] { game.text("PC Name Text"), game.text("PC Info Text") });
		g.run("call \"Attack First Button\" rightclickturnbuttons OnHover true");
		Assert.Equal("Attack Before Moving", game.text("PC Name Text"));
		g.run("call \"C1 Combat Master\" managecombatgui powerbuttonmouseover 1 Move true");
		// The Move hover for slot 1 writes the move's name and description into PC Box 1, and
		// turning the hover off restores Aria's name and her idle line.
		Assert.Equal("Stealth Dash\n Moves 5 cells", game.get<UILabel>("PC Box 1").text);
		g.run("call \"C1 Combat Master\" managecombatgui powerbuttonmouseover 1 Move false");
		Assert.Equal(new[] { "Aria", "Aria is ready for the road." }, new[] { game.get<UILabel>("PC Name Label").text, game.get<UILabel>("PC Box 1").text });
		Assert.True(game.get<UISprite>("PC Layout").enabled);
		g.run("call \"Attack Move Button 4\" rightclickturnbuttons OnRightClick");
		Assert.Equal("Move Power: Stealth Leap", game.text("Stat Info Title Text"));
		g.run("call U1 universalgui closestatinfowindow", turnover);
		// After the move phase ends, the Attack First button reads Extra Move.
		Assert.Equal("Extra Move", game.text("Attack First Text"));
		g.run("call \"Booster Button 2\" rightclickturnbuttons OnRightClick", "call U1 universalgui closestatinfowindow");
		Assert.Equal("Booster Power: Quick Draw", game.text("Stat Info Title Text"));
		g.run("call U1 walkmaster selectnpc Grub", "call \"C1 Combat Master\" managecombatgui npcguidetails Grub");
		Assert.Equal("Grub", game.get<UILabel>("NPC Name Label").text);
		Assert.StartsWith("Hit Points: 12", game.get<UILabel>("NPC Attack Label").text);
		g.run(turnover);
		Assert.Equal("Bram Combat", cm.currentcombatant.name);
	}

	[Fact]
	public void attack_first_move_first_and_extra_move_switch_the_turns_action_through_the_fsm()
	{
		game g = game.fighting();
		string attackfirst = "press \"Attack First Button\"";
		// The first press swaps to attacking first: the turn button reads Forfeit Attack, and this
		// button now reads Move First.
		g.run(attackfirst);
		Assert.Equal(new[] { "Forfeit Attack", "Move First" }, new[] { game.text("Turn Over Text"), game.text("Attack First Text") });
		g.run(attackfirst);
		Assert.Equal(PcActionTypes.Move, cm.currentpcactiontype);
		// Pressing again twice returns to attacking first, and Quick Shot on Grub takes him from
		// 12 to 10 before the move phase starts.
		g.run(attackfirst, "clickon \"Cell 1 2\"");
		Assert.Equal(10, sheet("Grub").ihitpoints);
		Assert.Equal("Move Complete", game.text("Turn Over Text"));
		// Aria's move completes and passes the turn to Bram; Bram's Move Complete starts his
		// attack, and Extra Move sends him back to moving.
		g.run(turnover, turnover, attackfirst);
		Assert.Equal("Bram Combat", cm.currentcombatant.name);
		Assert.Equal("Move Complete", game.text("Turn Over Text"));
		g.run("clickon \"Cell 1 1\"", turnover);
		// After the extra move, Move Complete ends Bram's whole turn rather than starting another
		// attack.
		Assert.Equal(cell(1, 1), game.get<charactercombatmovement>("Bram Combat").homegrid);
		Assert.Equal("Cato Combat", cm.currentcombatant.name);
	}

	[Fact]
	public void a_move_button_greyed_in_an_earlier_attack_comes_back_and_the_foe_whose_turn_it_is_gets_its_buttons_back()
	{
		game g = game.fighting();
		skipturns(g, 1);
		// On Bram's turn he moves, attacks Grub with button 3 and spends a bonus move; on Cato's
		// turn button 4 is then usable.
		g.run("clickon \"Cell 1 1\"", turnover, "press \"Attack Move Button 3\"", "clickon \"Cell 1 2\"", "clickon \"Cell 1 0\"", turnover, "press \"Attack Move Button 4\"");
		Assert.Equal("Stealth Leap", cm.currentmove.name);
		skipturns(g, 3);
		// These skips lead to Vex's turn; the Turn Over Button is hidden until the foe is
		// right-clicked.
		g.run(turnover, "clickon \"Cell 0 0\"");
		Assert.False(game.shown("Turn Over Button"));
		g.run("clickon Vex right", turnover);
		Assert.Equal("Aria Combat", cm.currentcombatant.name);
	}

	[Fact]
	public void an_attack_on_a_foe_in_range_takes_hit_points_places_banes_and_may_give_a_bonus_move()
	{
		game g = game.fighting();
		skipturns(g, 1);
		// Bram moves next to Grub, then uses attack 2 on Vex at Cell 5 2, which leaves Vex with 8
		// hit points.
		g.run("clickon \"Cell 1 1\"", turnover, "press \"Attack Move Button 2\"", "clickon \"Cell 5 2\"");
		Assert.Equal(8, sheet("Vex").ihitpoints);
		g.run("clickon \"Cell 1 2\"");
		// Grub goes from 12 to 10 and gets Stun in his first bane slot, and the turn passes on to
		// Cato.
		Assert.Equal(10, sheet("Grub").ihitpoints);
		Assert.Equal("Stun", sheet("Grub").banelist[0].name);
		Assert.Equal("Cato Combat", cm.currentcombatant.name);
		skipturns(g, 5);
		// Five skips bring the round back to Bram; his attack 3 takes Grub from 10 to 8 and grants
		// a bonus move of 2 cells.
		g.run(turnover, "press \"Attack Move Button 3\"", "clickon \"Cell 1 2\"");
		Assert.Equal(8, sheet("Grub").ihitpoints);
		Assert.Equal(PcActionTypes.Bonusmove, cm.currentpcactiontype);
		Assert.Equal("Bonus Move Complete", game.text("Turn Over Text"));
		Assert.Equal(2, cm.imovesleft);
		Assert.Equal("Step Back Icon", game.get<Image>("Attack Move Icon 1").sprite.name);
		// Two clicks spend both bonus moves, which ends Bram's turn on Cell 3 1 without a Turn
		// Over press.
		g.run("clickon \"Cell 2 1\"", "clickon \"Cell 3 1\"");
		Assert.Equal("Cato Combat", cm.currentcombatant.name);
		Assert.Equal(cell(3, 1), game.get<charactercombatmovement>("Bram Combat").homegrid);
	}

	[Fact]
	public void banes_follow_the_resist_remove_and_upgrade_rules_and_run_out()
	{
		game g = game.fighting();
		string place = "call \"C1 Combat Master\" combatmaster placebane Grub ";
		g.run(place + "Soaked", place + "Burn");
		// Soaked, placed first, stops Burn from landing.
		Assert.Equal(new[] { "Soaked" }, sheet("Grub").banelist.Where(b => b).Select(b => b.name));
		g = game.fighting();
		g.run(place + "Burn", place + "Slow", place + "Soaked");
		// Soaked placed over Burn removes it, and Soaked takes the first slot ahead of Slow.
		Assert.Equal(new[] { "Soaked", "Slow" }, sheet("Grub").banelist.Where(b => b).Select(b => b.name));
		g = game.fighting();
		g.run(place + "Oiled", place + "Burn");
		// Oiled followed by Burn upgrades to Inferno in slot 1, with 3 rounds.
		Assert.Equal("Inferno", sheet("Grub").banelist[1].name);
		Assert.Equal(3, sheet("Grub").ibanedurations[1]);
		g.run(place + "Slow");
		skipturns(g, 5);
		// The five skips include Grub's own turn, so Inferno drops from 3 to 2.
		Assert.Equal(new[] { 2, 2, 0 }, sheet("Grub").ibanedurations.Take(3));
		g.run("call U1 universalgui selectnpc Grub", "call \"C1 Combat Master\" managecombatgui banemousover Inferno true false");
		Assert.Equal("Inferno 2 rounds left", game.get<UILabel>("NPC Description Label").text);
		g.run("call U1 universalgui refreshcharacterbanes Grub");
		Assert.True(game.shown("NPC Bane 2") && !game.shown("NPC Bane 3"));
		// Twelve more turn ends cover two more of Grub's turns, which takes every bane to zero and
		// empties the list.
		skipturns(g, 12);
		Assert.DoesNotContain(sheet("Grub").banelist, b => b);
	}

	[Fact]
	public void buttons_and_slots_agree_past_null_booster_attack_and_move_slots()
	{
		game g = game.roaming();
		// Grub's first booster slot is set to nothing before the fight begins.
		g.run("call U1 walkmaster setnpcboosterfromdialogue Nothing Grub", "call U1 walkmaster combatstart \"Combat Specs\"");
		Assert.Null(sheet("Grub").boosters[0]);
		skipturns(g, 4);
		g.run(turnover);
		// Four skips reach Grub's turn; the current booster and the hover on Booster Button 1 both
		// give Rage, the first filled slot.
		Assert.Equal("Rage", cm.currentbooster.name);
		g.run("call \"Booster Button 1\" rightclickturnbuttons OnHover true");
		Assert.Equal("Rage", game.text("PC Name Text"));
		g = game.roaming();
		basecharacterinfo aria = game.get<basecharacterinfo>("Aria Data");
		aria.movestyle.moves[0] = null;
		aria.attackstyle.attacks[0] = null;
		g.run("call U1 walkmaster combatstart \"Combat Specs\"");
		// With Aria's first move and first attack emptied, the current move is Stealth Dash and
		// Cell 1 1 puts her next to Grub.
		Assert.Equal("Stealth Dash", cm.currentmove.name);
		g.run("clickon \"Cell 1 1\"", turnover);
		Assert.Equal("Point Blank", cm.currentattack.name);
		g.run("press \"Booster Button 4\"");
		Assert.True(game.get<Toggle>("Attack Move Button 1").enabled);
		// With Aria threatened the current attack is Point Blank, which sits on button 2 because
		// slot 0 is empty.
		Assert.Equal("Point Blank Icon", game.get<Image>("Attack Move Icon 2").sprite.name);
		g.run("press \"Booster Button 1\"");
		Assert.Equal(new[] { false, true }, new[] { game.get<Toggle>("Attack Move Button 1").enabled, game.get<Toggle>("Attack Move Button 2").enabled });
	}

	[Fact]
	public void a_dropped_wargear_shows_in_its_slot()
	{
		game g = new game();
		// The first six character creation commands are enough to equip the Quiver and the Long
		// Bow.
		g.run(game.creation.Take(6).ToArray());
		Assert.Equal(new[] { "Quiver Icon", "Long Bow Icon" }, new[] { game.get<RawImage>("Right Hand Image").texture.name, game.get<RawImage>("Left Hand Image").texture.name });
	}
}
