using UnityEngine;

/// <summary>
/// A power a character can use in combat: an attack, a booster or a move. Holds its texts and icons.
/// </summary>
public class combatpower : powerinfo
{
	public string sname = string.Empty;
	public string sshortdesc = string.Empty;
	public string sflavquote = string.Empty;
	public Sprite spriteicon;
	public Texture txicon;

	//the stat text shown in the stat info window
	public virtual string powerinfo()
	{
		return sname + "\n" + sshortdesc;
	}
}
