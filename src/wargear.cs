using UnityEngine;

/// <summary> 
/// This class is for weapons and shields - both ranged and melee. It doesn't really do much other than hold the weapon models and their data.
/// </summary>

[CreateAssetMenu(fileName = "Wargear", menuName = "OnePath/Equipment/Wargear", order = 2)]
public class wargear : Equipment
{
    public string swargearname;
    public Texture txwargear;
    public wargeartypes thiswargeartype;
    public WeaponTypes thisweapontype;
    public equipmenttype thisequipmenttype;
    public combatbooster firstbooster;
    public combatbooster secondbooster;
    public GameObject wargearobject;
    public GameObject wargearobject2;

    /// <summary>
    /// An empty name falls back to the asset name whenever the asset is enabled; a null name is
    /// left as it is.
    /// </summary>
    private void OnEnable()
    {
        if (swargearname == string.Empty)
        {
            swargearname = name;
        }
    }

}
