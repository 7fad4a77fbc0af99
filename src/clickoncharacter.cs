using UnityEngine;

/// <summary>
/// Sits on a character's collider: walkmaster's mouse clicks and hovers arrive here and go on to
/// universalgui. A character with a travel PC is a PC; any other is an NPC, and in combat the foe
/// whose turn it is gets its turn's buttons back (walkmaster.activatenpc).
/// </summary>
public class clickoncharacter : MonoBehaviour
{
	public basecharacterinfo characterscript;
	private universalgui guiscript;

	void Awake()
	{
		GameObject uman = GameObject.Find("U1");
		if (uman)
		{
			guiscript = uman.GetComponent<universalgui>();
		}
	}

	public void OnClicking()
	{
		if (characterscript.ttpcscript != null)
		{
			guiscript.selectpc(gameObject);
		}
		else if (combatmaster.bisincombat && gameObject == walkmaster.oactivemover)
		{
			guiscript.GetComponent<walkmaster>().activatenpc(gameObject);
		}
		else
		{
			guiscript.selectnpc(gameObject);
		}
	}

	public void OnHovering(bool bisover)
	{
		guiscript.hovercharacter(gameObject, bisover);
	}
}
