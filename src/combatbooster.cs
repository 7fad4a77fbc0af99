using UnityEngine;

/// <summary>
/// A booster is chosen alongside an attack. It can change the fighting style for the attack and can
/// dodge melee threat, so a ranged attack can be made from a threatened cell.
/// </summary>
[CreateAssetMenu(fileName = "Booster", menuName = "Powers/Booster", order = 2)]
public class combatbooster : combatattack
{
	public WeaponStyles changetothisstyle = WeaponStyles.None;
	public bool bdodgethreat;

	public override string powerinfo()
	{
		string sinfo = base.powerinfo();
		if (bdodgethreat)
		{
			sinfo = sinfo + "\nDodges threat";
		}
		if (changetothisstyle != WeaponStyles.None)
		{
			sinfo = sinfo + "\nChanges style to " + changetothisstyle;
		}
		return sinfo;
	}
}
