using UnityEngine;

/// <summary>
/// Armor goes in the third gear slot and brings its booster.
/// </summary>
[CreateAssetMenu(fileName = "Armor", menuName = "Equipment/Armor", order = 3)]
public class armor : Equipment
{
	public combatbooster armorbooster;
	public equipmenttype thisequipmenttype;
}
