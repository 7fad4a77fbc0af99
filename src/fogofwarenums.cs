/// <summary>
/// The visibility state of a fog of war tile.
/// </summary>
public enum FoWTileState : byte
{
    /// <summary>
    /// Byte-backed; Unknown is 0, so a zeroed tile starts as Unknown.
    /// </summary>
    Unknown, Hidden, Explored, Visible
}

/// <summary>
/// The shape of the area a viewer reveals.
/// </summary>
public enum VisibilityType
{
    /// <summary>
    /// Circle is 0, the default shape.
    /// </summary>
    Circle, Diamond, Square
}

/// <summary>
/// Whether a beacon stays put or moves.
/// </summary>
public enum BeaconType
{
    Static, Dynamic
}
