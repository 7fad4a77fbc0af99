/*
 * Builds a fresh play session for each test. It puts every mutable static back to its start value,
 * loads the demo scene through demohost, and runs text commands whose console output is returned
 * as a string. The helpers find objects by name in the current scene, and roaming and fighting
 * chain the creation steps into later starting points. Tests run one at a time because sessions
 * share statics and swap Console.Out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh play session of the demo scene, driven by the example's own commands.
/// </summary>
public class game
{
	public demohost host = new demohost();

	//the character creation that ends in free roaming: a Ranger with a quiver, a long bow and a leather jerkin
	public static readonly string[] creation = {
		"call U1 universalgui closeinfowindow",
		"press \"Fighting Style Toggle 3\"",
		"press \"Movement Style Toggle 2\"",
		"call U1 universalgui cliackacceptclass",
		"call U1 universalgui dropicon 2 \"Equipment Slot Left Hand\"",
		"call U1 universalgui dropicon 4 \"Equipment Slot Right Hand\"",
		"call U1 universalgui dropicon 1 \"Equipment Slot Armor\"",
		"press \"Accept Gear Button\"",
	};

	/// <summary>
	/// Taken once, on first use of game, before any session has run. Being readonly, it is itself
	/// left out of the snapshot, as is creation.
	/// </summary>
	private static readonly Dictionary<FieldInfo, object> startstatics = snapshot();

	//the statics as they stand before any session, so that each session starts from them
	private static Dictionary<FieldInfo, object> snapshot()
	{
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
		foreach (Assembly a in new[] { typeof(walkmaster).Assembly, typeof(GameObject).Assembly })
		{
			foreach (Type t in a.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				// Constants cannot be set and readonly fields are left as they are. Types with
				// open generic parameters are skipped because their statics cannot be read.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				{
					values[f] = copy(f.GetValue(null));
				}
			}
		}
		return values;
	}

	private static object copy(object value)
	{
		// Arrays and lists are copied so that a session changing their contents leaves the
		// snapshot untouched; other objects are shared as they stand.
		if (value is Array) return ((Array)value).Clone();
		if (value is IList) return Activator.CreateInstance(value.GetType(), value);
		return value;
	}

	public game()
	{
		foreach (KeyValuePair<FieldInfo, object> field in startstatics)
		{
			// Copied again on restore, so each session gets its own arrays and lists.
			field.Key.SetValue(null, copy(field.Value));
		}
		run(host.load);
	}

	public string run(params string[] lines)
	{
		return run(() => { foreach (string sline in lines) host.run(sline); });
	}

	private static string run(Action commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// finally puts the console back even if a command throws.
		try { commands(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static T get<T>(string sname)
	{
		return demohost.find(sname).GetComponent<T>();
	}

	public static string text(string sname)
	{
		return get<TMPro.TextMeshProUGUI>(sname).text;
	}

	public static string text(string sparent, string schild)
	{
		return demohost.find(sparent).transform.Find(schild).GetComponent<TMPro.TextMeshProUGUI>().text;
	}

	public static bool shown(string sname)
	{
		return demohost.find(sname).activeInHierarchy;
	}

	public static game roaming()
	{
		game g = new game();
		g.run(creation);
		return g;
	}

	public static game fighting()
	{
		game g = roaming();
		g.run("call U1 walkmaster combatstart \"Combat Specs\"");
		return g;
	}
}
