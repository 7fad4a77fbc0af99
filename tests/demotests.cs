/*
 * Checks small demo components one at a time: button handlers that print and record their last
 * click, a lookup that remembers its last answer, an animator state that clears a flag on exit,
 * and the default naming of wargear assets.
 */
using UnityEngine;
using Xunit;

public class demotests
{
	[Fact]
	public void demo_buttons_answer_and_keep_the_last_click()
	{
		game g = new game();
		string sout = g.run("call \"Demo Button 2\" sendinfobox OnClick", "call \"Demo Button 3\" sendinfobox OnClick",
			"call \"Demo State\" whatstate Clickdone 4", "call \"Demo Who\" whoisactive Clickdone \"Demo Button 1\"");
		Assert.Contains("two apples\n", sout);
		Assert.Contains("three apples\n", sout);
		Assert.Contains("4\n", sout);
		Assert.Contains("Demo Button 1 (UnityEngine.GameObject)", sout);
		Assert.Equal(4, whatstate.iwhatstate);
		Assert.Equal("Demo Button 1", whoisactive.owhosactive.name);
	}

	[Fact]
	public void getinfo_keeps_the_last_answer_for_other_values()
	{
		getinfo info = new GameObject("info", typeof(getinfo)).GetComponent<getinfo>();
		// An unknown value gives null before any answer exists. Once 1 has answered, 9 returns
		// that stored text even with a different suffix.
		Assert.Null(info.MyFunc(7, " x"));
		Assert.Equal("one x", info.MyFunc(1, " x"));
		Assert.Equal("one x", info.MyFunc(9, " y"));
	}

	[Fact]
	public void waittoflee_clears_reaction_when_its_state_exits()
	{
		Animator anim = new GameObject("anim", typeof(Animator)).GetComponent<Animator>();
		anim.SetBool("reaction", true);
		ScriptableObject.CreateInstance<waittoflee>().OnStateExit(anim, new AnimatorStateInfo(), 0);
		Assert.False(anim.GetBool("reaction"));
	}

	[Fact]
	public void wargear_with_an_empty_name_takes_the_asset_name_and_a_null_name_stays()
	{
		// An empty name is replaced by the asset name, a set name is kept, and null is left as
		// null.
		Assert.Equal("Short Sword", ScriptableObject.CreateInstance<wargear>("Short Sword", w => w.swargearname = string.Empty).swargearname);
		Assert.Equal("Own Name", ScriptableObject.CreateInstance<wargear>("Axe", w => w.swargearname = "Own Name").swargearname);
		Assert.Null(ScriptableObject.CreateInstance<wargear>("Club", w => w.swargearname = null).swargearname);
	}
}
