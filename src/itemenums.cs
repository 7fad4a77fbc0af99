/// <summary>
/// The slots a piece of equipment can be worn in.
/// </summary>
public enum EquipmentSlotType
{
    /// <summary>
    /// Names overlap with ItemType but numbers differ: chest is 2 here and 5 there.
    /// </summary>
    head, shoulders, chest, belt, legs, boots, ring, amulet, weapon, offhand, gloves, consumable
}

/// <summary>
/// The kinds of items.
/// </summary>
public enum ItemType
{
    weapon, shield, ring, amulet, helmet, chest, pants, belt, shoulders, gloves, boots, consumable
}

/// <summary>
/// Which classes can use a piece of gear. NA fits no class; Unarmed and Any fit every class.
/// </summary>
public enum equipmenttype
{
    NA, Unarmed, Any, Melee, Archer, Mage
}

/// <summary>
/// The kinds of wargear, for the slot rules: no shield or bow in the right hand, no quiver in the left.
/// </summary>
public enum wargeartypes
{
    Weapon, Shield, Bow, ArrowQuiver
}
