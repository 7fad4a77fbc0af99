// Enums to make testing easier for future devs
public enum PlayMakerPhotonVarTypes
{
    /// <summary>
    /// Members number from 0 in declaration order, so inserting one renumbers all later ones.
    /// </summary>
    Bool,
    Int,
    Float,
    String,
    Vector2,
    Vector3,
    Quaternion,
    Rect,
    Color
}
