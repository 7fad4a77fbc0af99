using UnityEngine;

/// <summary>
/// Puts gear on a PC: sets it on the character, shows the wargear models on the travel PC's weapon
/// points and rebuilds the boosters. Also switches the PC's body for the gender toggle.
/// </summary>
public class modelmanager : MonoBehaviour
{
	public armor rags;
	public wargear unarmed;

	public void newwargear(wargear newgear, basecharacterinfo pc, bool bfirstslot)
	{
		if (bfirstslot)
		{
			pc.wargear1 = newgear;
		}
		else
		{
			pc.wargear2 = newgear;
		}
		showwargear(pc);
		pc.refreshboosters();
	}

	public void newarmor(armor newarmor, basecharacterinfo pc)
	{
		pc.currentarmor = newarmor;
		pc.refreshboosters();
	}

	public void gender(basecharacterinfo pc, bool bmale)
	{
		Transform tpc = pc.ttpcscript.transform;
		tpc.Find("Male Body").gameObject.SetActive(bmale);
		tpc.Find("Female Body").gameObject.SetActive(!bmale);
	}

	//replaces the models on the weapon points with those of the two wargear
	private void showwargear(basecharacterinfo pc)
	{
		weaponpoints points = pc.ttpcscript.GetComponent<weaponpoints>();
		foreach (GameObject model in points.wargearmodels)
		{
			Destroy(model);
		}
		points.wargearmodels.Clear();
		placewargear(points, pc.wargear1, points.Righthandweapon);
		placewargear(points, pc.wargear2, points.Lefthandweapon);
	}

	private void placewargear(weaponpoints points, wargear gear, Transform thand)
	{
		if (!gear || !gear.wargearobject) return;
		Transform tpoint = thand;
		if (gear.thiswargeartype == wargeartypes.Shield) tpoint = points.Shield;
		if (gear.thiswargeartype == wargeartypes.Bow) tpoint = points.Bow;
		if (gear.thiswargeartype == wargeartypes.ArrowQuiver) tpoint = points.Quiver;
		GameObject model = Instantiate(gear.wargearobject, tpoint);
		model.SetActive(true);
		points.wargearmodels.Add(model);
	}
}
