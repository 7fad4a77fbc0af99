using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class combattests
{
	private static combatmaster cm { get { return game.get<combatmaster>("C1 Combat Master"); } }
	private static gridcellscript cell(int x, int z) { return game.get<gridcellscript>("Cell " + x + " " + z); }
	private static string[] marked(System.Func<gridcellscript, bool> mark) { return cm.currentcombatgrid.cells.Where(mark).Select(c => c.name).ToArray(); }
	private static charactercombatsheet sheet(string sname) { return game.get<charactercombatsheet>(sname); }
	private static string turnover = "press \"Turn Over Button\"";

	//ends the turns of the combatants before the one wanted, each with Move Complete then Forfeit Attack
	private static void skipturns(game g, int iturns)
	{
		for (int i = 0; i < iturns; i++) g.run(turnover, turnover);
	}

	[Fact]
	public void buttons_and_slots_agree_past_a_null_booster_slot()
	{
		game g = game.roaming();
		g.run("call U1 walkmaster setnpcboosterfromdialogue Nothing Grub", "call U1 walkmaster combatstart \"Combat Specs\"");
		Assert.Null(sheet("Grub").boosters[0]);
		skipturns(g, 4);
		g.run(turnover);
		Assert.Equal("Rage", cm.currentbooster.name);
		g.run("call \"Booster Button 1\" rightclickturnbuttons OnHover true");
		Assert.Equal("Rage", game.text("PC Name Text"));
	}

	[Fact]
	public void a_dropped_wargear_shows_in_its_slot()
	{
		game g = new game();
		g.run(game.creation.Take(6).ToArray());
		Assert.Equal(new[] { "Quiver Icon", "Long Bow Icon" }, new[] { game.get<RawImage>("Right Hand Image").texture.name, game.get<RawImage>("Left Hand Image").texture.name });
	}
}
