/*
 * Runs the demo scene without the engine's player loop, driven by one text command per input line.
 * Main calls load once, which builds the scene through demoscene.build and runs a first frame;
 * each later line goes through split, then command, and most commands end by running one or more
 * frames. A frame sends Start once to each newly enabled behaviour and then Update to every
 * enabled one. Commands set the shared Input state (pointer position, buttons and keys down)
 * before a frame, and the frame clears the button and key sets. Reflection helpers (find,
 * component, member, convert, show) resolve objects, members and arguments by name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Does the engine's part for the demo scene: loads it, runs its frames (Start, then Update), and
/// carries out commands one a line, as UI events, the mouse, the keyboard and the dialogue system
/// would. See the README for the commands.
/// </summary>
public class demohost
{
	/// <summary>
	/// Behaviours that have already been sent Start; load empties it so a rebuilt scene gets Start
	/// again.
	/// </summary>
	private HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	/// <summary>
	/// Set once Application.bquitrequested is seen after a command; Main then stops reading input.
	/// </summary>
	public bool bquit;

	public static void Main()
	{
		demohost host = new demohost();
		host.load();
		string sline;
		// The loop also ends when input runs out and ReadLine returns null.
		while (!host.bquit && (sline = Console.ReadLine()) != null)
		{
			host.run(sline);
		}
	}

	public void load()
	{
		started.Clear();
		// Hands demoscene.build to LoadScene; the frame that follows sends Start to the new
		// scene's behaviours.
		SceneManager.LoadScene(demoscene.build);
		frame();
	}

	public void frame()
	{
		// ToArray takes a snapshot first, so adding to started and anything Start enables do not
		// disturb the loop; a behaviour enabled later gets its Start on a later frame.
		foreach (MonoBehaviour m in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(m => m.enabled && !started.Contains(m)).ToArray())
		{
			started.Add(m);
			UnityEngine.Object.SendMessageTo(m, "Start");
		}
		foreach (MonoBehaviour m in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(m => m.enabled))
		{
			// The Unity bool test skips a behaviour destroyed by an earlier Update in the same
			// frame.
			if (m) UnityEngine.Object.SendMessageTo(m, "Update");
		}
		// Buttons and keys queued by a command are down for exactly one frame, then cleared.
		Input.mousebuttonsdown.Clear();
		Input.keysdown.Clear();
	}

	public void run(string sline)
	{
		List<string> words = split(sline);
		// Blank lines and lines whose first word starts with # are skipped without being echoed.
		if (words.Count == 0 || words[0].StartsWith("#")) return;
		Console.WriteLine("> " + sline.Trim());
		// A failing command prints its exception and the session goes on; the quit and level
		// checks below still run.
		try
		{
			command(words[0], words.Skip(1).ToList());
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
		}
		if (Application.bquitrequested)
		{
			Console.WriteLine("quit");
			bquit = true;
		}
		// A value of zero or more asks for a level; the whole scene is rebuilt by load.
		if (Application.ilevelrequested >= 0)
		{
			Console.WriteLine("loading level " + Application.ilevelrequested);
			load();
		}
	}

	private void command(string sverb, List<string> args)
	{
		switch (sverb)
		{
			case "call":
				// Object name, component type name and method name come first; any further words
				// are the method's arguments. Too few words throws, and run reports it.
				call(args[0], args[1], args[2], args.Skip(3).ToList());
				break;
			case "press":
				press(find(args[0]));
				break;
			case "mouse":
				// Button -1 only moves the pointer, so hover-driven code sees the new position
				// with nothing pressed.
				mouse(() => screenpoint(args), -1);
				break;
			case "click":
				// The word right anywhere selects button 1; "click 100 200 right" puts the pointer
				// at (100, 200) and presses button 1, and screenpoint ignores the third word.
				mouse(() => screenpoint(args), args.Contains("right") ? 1 : 0);
				break;
			case "clickon":
				mouse(() => screenpoint(find(args[0])), args.Contains("right") ? 1 : 0);
				break;
			case "hover":
				mouse(() => screenpoint(find(args[0])), -1);
				break;
			case "key":
				// The key must be spelled exactly as a KeyCode name; it is down for the single
				// frame run here.
				Input.keysdown.Add((KeyCode)Enum.Parse(typeof(KeyCode), args[0]));
				frame();
				break;
			case "frames":
				// "frames 3" runs three frames; the count is parsed again on each pass.
				for (int i = 0; i < int.Parse(args[0]); i++) frame();
				break;
			case "get":
				// Prints one field or property of a component: object name, component type name,
				// member name.
				Console.WriteLine(show(member(component(find(args[0]), args[1]), args[2])));
				break;
			case "print":
				printscreen();
				break;
			default:
				Console.WriteLine("unknown command: " + sverb);
				break;
		}
	}

	//one frame with the mouse at a screen point, a button down (0 left, 1 right) or none (-1); a
	//frame passes first, so that the camera has caught up as it would have before a player clicks
	private void mouse(Func<Vector3> point, int ibutton)
	{
		frame();
		// The point is a delegate so that an object's screen position is worked out only after the
		// first frame has moved the camera.
		Input.mousePosition = point();
		if (ibutton >= 0) Input.mousebuttonsdown.Add(ibutton);
		frame();
	}

	private static Vector3 screenpoint(List<string> args)
	{
		// Invariant culture, so "1.5" parses the same under any locale; depth is always 0.
		return new Vector3(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture), 0);
	}

	private Vector3 screenpoint(GameObject go)
	{
		Collider box = go.GetComponent<Collider>();
		// Aims at the top centre of the collider; a body at (2, 1, 0) with collider centre zero
		// and height 2 gives (2, 2, 0). With no collider the transform position itself is used.
		Vector3 vworld = go.transform.position + (box ? box.center + new Vector3(0, box.size.y / 2, 0) : Vector3.zero);
		// The camera must be the first child of Camera Target, as demoscene builds it.
		return GameObject.Find("Camera Target").transform.GetChild(0).GetComponent<Camera>().WorldToScreenPoint(vworld);
	}

	//a pointer click on a toggle or a button
	private void press(GameObject go)
	{
		PointerEventData data = new PointerEventData(EventSystem.current);
		// A Toggle is tried before a Button when the object has both.
		if (go.GetComponent<Toggle>()) go.GetComponent<Toggle>().OnPointerClick(data);
		else go.GetComponent<Button>().OnPointerClick(data);
	}

	public static GameObject find(string sname)
	{
		// GameObject.Find sees only active objects, so the fallback also searches inactive ones
		// and takes the first with that exact name.
		GameObject go = GameObject.Find(sname) ?? UnityEngine.Object.FindObjectsOfType<Transform>(true).Select(t => t.gameObject).FirstOrDefault(g => g.name == sname);
		if (!go) throw new ArgumentException("no object named " + sname);
		return go;
	}

	private static object component(GameObject go, string stype)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			// Base types are walked so a component can be named by any class it derives from; the
			// first component that matches wins.
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				if (t.Name == stype) return c;
			}
		}
		throw new ArgumentException(go.name + " has no " + stype);
	}

	private static object member(object target, string sname)
	{
		// Fields of any visibility, static or instance, take priority; otherwise a public property
		// of that name is read.
		FieldInfo f = target.GetType().GetField(sname, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		if (f != null) return f.GetValue(target);
		return target.GetType().GetProperty(sname).GetValue(target);
	}

	private static string show(object value)
	{
		// Collections print recursively as [a, b]; strings are excluded because they are
		// enumerable as characters.
		if (value is System.Collections.IEnumerable && !(value is string))
		{
			return "[" + string.Join(", ", ((System.Collections.IEnumerable)value).Cast<object>().Select(show)) + "]";
		}
		UnityEngine.Object uo = value as UnityEngine.Object;
		// A destroyed Unity object is not a null reference but tests false, so it prints null; a
		// live one prints its name.
		if (!ReferenceEquals(uo, null)) return uo ? uo.name : "null";
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	//calls a method by name, as a UI event, an FSM action or a dialogue script would; the arguments are read by the parameter types
	private void call(string sobject, string scomponent, string smethod, List<string> args)
	{
		object target = component(find(sobject), scomponent);
		// Each method of that name is tried in turn; the first whose parameter count matches and
		// whose every argument converts is invoked.
		foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == smethod))
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length != args.Count) continue;
			object[] values = new object[ps.Length];
			bool bfits = true;
			// Conversion stops at the first argument that does not fit.
			for (int i = 0; i < ps.Length && bfits; i++)
			{
				bfits = convert(args[i], ps[i].ParameterType, out values[i]);
			}
			if (!bfits) continue;
			object result;
			try
			{
				result = m.Invoke(target, values);
			}
			catch (TargetInvocationException e)
			{
				// Rethrowing the inner exception makes run report the called method's own error
				// type and message.
				throw e.InnerException;
			}
			if (m.ReturnType != typeof(void)) Console.WriteLine("returned: " + show(result));
			return;
		}
		// Reached when no overload both matched the argument count and converted every word.
		throw new ArgumentException("no " + smethod + " on " + scomponent + " that takes those arguments");
	}

	/// <summary>
	/// Turns one word into a value of the parameter type and returns false when no value results: a
	/// failed parse, an unhandled type, or a missing component or asset. "3" gives int 3 for an int
	/// parameter and 3f for a float one.
	/// </summary>
	private static bool convert(string sarg, Type t, out object value)
	{
		value = null;
		CultureInfo c = CultureInfo.InvariantCulture;
		int inumber;
		float fnumber;
		bool bflag;
		if (t == typeof(string)) value = sarg;
		else if (t == typeof(int) && int.TryParse(sarg, NumberStyles.Integer, c, out inumber)) value = inumber;
		else if (t == typeof(float) && float.TryParse(sarg, NumberStyles.Float, c, out fnumber)) value = fnumber;
		else if (t == typeof(bool) && bool.TryParse(sarg, out bflag)) value = bflag;
		else if (t.IsEnum && Enum.IsDefined(t, sarg)) value = Enum.Parse(t, sarg);
		else if (t == typeof(Vector3) || t == typeof(PointerEventData))
		{
			// "10,20" gives (10, 20, 0) and "1,2,3" gives (1, 2, 3); a word without a comma is an
			// object name whose rect centre is used. A bad number throws here rather than
			// returning false.
			float[] xyz = sarg.Contains(",") ? sarg.Split(',').Select(s => float.Parse(s, c)).ToArray() : null;
			Vector3 v = xyz == null ? (Vector3)(find(sarg).transform as RectTransform).rect.center : new Vector3(xyz[0], xyz[1], xyz.Length > 2 ? xyz[2] : 0);
			if (t == typeof(Vector3)) value = v;
			else value = new PointerEventData(EventSystem.current) { position = v };
		}
		else if (t == typeof(GameObject)) value = find(sarg);
		else if (typeof(Component).IsAssignableFrom(t)) value = typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(find(sarg), null);
		else if (typeof(ScriptableObject).IsAssignableFrom(t)) value = demoscene.assets.FirstOrDefault(a => a.name == sarg && t.IsInstanceOfType(a));
		return value != null;
	}

	/// <summary>
	/// Splits on whitespace; double quotes group spaces into one word and are dropped, so call
	/// "Aria Data" x y gives the words call, Aria Data, x, y. A quoted empty string becomes an
	/// empty word.
	/// </summary>
	private static List<string> split(string sline)
	{
		List<string> words = new List<string>();
		string sword = null;
		bool bquoted = false;
		foreach (char ch in sline.Trim())
		{
			if (ch == '"') { bquoted = !bquoted; sword = sword ?? string.Empty; continue; }
			if (char.IsWhiteSpace(ch) && !bquoted)
			{
				if (sword != null) words.Add(sword);
				sword = null;
				continue;
			}
			sword = (sword ?? string.Empty) + ch;
		}
		if (sword != null) words.Add(sword);
		return words;
	}

	private static string path(Transform t)
	{
		// Joins names with / up to, but not including, the Canvas; Info Text under Info Panel
		// prints as Info Panel/Info Text, and objects outside the canvas go to their root.
		return t.parent && t.parent.name != "Canvas" ? path(t.parent) + "/" + t.name : t.name;
	}

	//every active panel, text, image and toggle that is on, then the characters and the combat grid
	public void printscreen()
	{
		Console.WriteLine("--- screen ---");
		Transform tcanvas = GameObject.Find("Canvas").transform;
		List<string> panels = new List<string>();
		for (int i = 0; i < tcanvas.childCount; i++)
		{
			// Only the canvas's direct children count, by their own active flag.
			if (tcanvas.GetChild(i).gameObject.activeSelf) panels.Add(tcanvas.GetChild(i).name);
		}
		Console.WriteLine("panels: " + string.Join(", ", panels));
		foreach (TextMeshProUGUI t in UnityEngine.Object.FindObjectsOfType<TextMeshProUGUI>().Where(t => t.text != string.Empty))
		{
			Console.WriteLine("text " + path(t.transform) + ": " + t.text);
		}
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.text != string.Empty))
		{
			Console.WriteLine("label " + path(l.transform) + ": " + l.text);
		}
		// Images with no sprite are skipped, and RawImages with no texture below.
		foreach (Image img in UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.sprite))
		{
			Console.WriteLine("image " + path(img.transform) + ": " + img.sprite.name);
		}
		foreach (RawImage img in UnityEngine.Object.FindObjectsOfType<RawImage>().Where(i => i.texture))
		{
			Console.WriteLine("image " + path(img.transform) + ": " + img.texture.name);
		}
		// Toggles that are on, with disabled ones marked greyed; the next line lists every
		// disabled toggle whether on or not.
		Console.WriteLine("toggles on: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Toggle>().Where(t => t.isOn).Select(t => path(t.transform) + (t.enabled ? string.Empty : " (greyed)"))));
		Console.WriteLine("greyed: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Toggle>().Where(t => !t.enabled).Select(t => path(t.transform))));
		foreach (clickoncharacter cc in UnityEngine.Object.FindObjectsOfType<clickoncharacter>())
		{
			Console.WriteLine("character " + cc.name + " at " + cc.transform.position);
		}
		// The combat block appears only while combatmaster.bisincombat is set; the master is found
		// by its object name.
		if (combatmaster.bisincombat)
		{
			combatmaster cm = GameObject.Find("C1 Combat Master").GetComponent<combatmaster>();
			Console.WriteLine("combat: turn of " + cm.currentcombatant.name + ", action " + cm.currentpcactiontype + ", phase " + combatmaster.cphase + ", moves left " + cm.imovesleft
				+ ", threatened " + cm.currentcombatant.bisthreatened + ", attacks blocked " + combatmaster.ballattacksblocked);
			foreach (gridcellscript cell in cm.currentcombatgrid.cells)
			{
				// A cell is printed only when it carries a mark; an empty open cell with no flags
				// stays silent.
				string smarks = (cell.whosingrid ? " " + cell.whosingrid.name : string.Empty) + (cell.thisgridtype != Gridtypes.Open ? " " + cell.thisgridtype : string.Empty)
					+ (cell.bmoverange ? " move" : string.Empty) + (cell.battackrange ? " attack" : string.Empty) + (cell.bmouseover ? " hover" : string.Empty);
				if (smarks != string.Empty) Console.WriteLine("cell " + cell.name + ":" + smarks);
			}
		}
		Console.WriteLine("--- end ---");
	}
}
