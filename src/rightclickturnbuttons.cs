using UnityEngine;

/// <summary>
/// Sits on the combat buttons and toggles: a click presses the button in managecombatgui, a right
/// click shows a power's full info, a hover its text. The attack/move toggles press as Attack or
/// Move by the current action; booster toggles press as Booster.
/// </summary>
public class rightclickturnbuttons : MonoBehaviour
{
	public Buttontypes buttontype = Buttontypes.None;
	public int ibutton;
	private managecombatgui guiscript;

	void Awake()
	{
		guiscript = GameObject.Find("C1 Combat Master").GetComponent<managecombatgui>();
	}

	private bool bispowerbutton
	{
		get { return buttontype == Buttontypes.Attack || buttontype == Buttontypes.Move; }
	}

	public void OnClick()
	{
		Buttontypes btype = buttontype;
		if (bispowerbutton)
		{
			btype = guiscript.combatscript.currentpcactiontype == PcActionTypes.Attack ? Buttontypes.Attack : Buttontypes.Move;
		}
		guiscript.presscombatbutton(ibutton, btype);
	}

	//toggles press when they are switched on
	public void OnToggle(bool bison)
	{
		if (bison) OnClick();
	}

	public void OnRightClick()
	{
		if (buttontype == Buttontypes.Booster) guiscript.combatboosterinfoclick(ibutton);
		if (bispowerbutton) guiscript.combatattackmoveinfoclick(ibutton);
	}

	public void OnHover(bool bisover)
	{
		if (!bisover) return;
		if (buttontype == Buttontypes.Booster) guiscript.combatboostermouseover(ibutton);
		else if (bispowerbutton) guiscript.combatattackmovemouseover(ibutton);
		else guiscript.turnbuttonmouseover(buttontype);
	}
}
