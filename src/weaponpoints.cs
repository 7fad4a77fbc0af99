using UnityEngine;
using System.Collections.Generic;

/// <summary> 
/// This is a class with points that indicate where to put the weapon models.
/// </summary>

public class weaponpoints : MonoBehaviour
{
	public Transform Righthandweapon;
	public Transform Lefthandweapon;
	public Transform Quiver;
	public Transform Shield;
	public Transform Bracer;
	public Transform Bow;
	/// <summary>
	/// Holds wargear model objects; the list starts empty on each instance.
	/// </summary>
	public List<GameObject> wargearmodels = new List<GameObject>();


}
