/// <summary>
/// Enums naming access-check kinds, AI move-attack combos and AI actions.
/// </summary>
public enum AccessCheckTypes
{
    Move, ForcedMove, AiAttack, AiSearch, ForcedFlee, None
}
public enum AiActionTypes
{
    MoveAttack, MoveMove, Search
}
public enum aiactions
{
    Attack, Search, Flee
}
