//Enums hold values that are drawn from a list of options - these can be then accessed by scripts to guide behavior etc.


/// <summary>
/// This holds the values for the cells in the combat grid. Open: easily passed through - not occupied in any way.
/// Threatened: in the threat range of a foe.
/// Objective: This is a terrain space with a reaction effect of some type.
/// The remainder are what they say they are.
/// </summary>
public enum Gridtypes
{
    /// <summary>
    /// Unity saves enum fields as their numbers, so inserting a member here shifts every later
    /// value in saved scenes and assets. Open is 0, the default for a fresh cell.
    /// </summary>
    Open,Threatened,Threatenedbutlast,FoeOccupied,AllyOccupied, Actor, ActorThreatened, Chasm, Wall, Fence, Zone, Barrier, Hazard, 
        Cleared, Toohigh, Toolow, Door, Impassable, FMFoeOccupied, FMallyOccupied, FMDestinationOpen, FMDestinationcurrentlyallyoccupied, FMDestinationcurrentlyfoeoccupied, 
        Dropone, DropTwo, DropThree, RiseOne, RiseTwo, RiseThree, Nil, FMDestinationThreatened, FenceEdge, FenceDropone, FenceDroptwo, FenceDropThree,
        FenceRiseOne,FenceRiseTwo,FenceRiseThree,
        LadderUp, LadderDown, ClimbWallUp, ClimbWallDown, Trap, Trapsprung, FenceChasm,FenceChasmFence, ChasmFence, FenceClimbWallUp, FenceClimbWallDown, OpenZoneFoe, Objective, OpenZonePC,
        IronDoor, StoneDoor, IronBarrier, StoneBarrier, SteelTrap, StoneTrap
}

/// <summary>
/// This is a list of all the ways that combat can end.
/// </summary>
public enum CombatOutcomes
{
    /// <summary>
    /// The only member so far, so every outcome is 0.
    /// </summary>
    Placeholder
}

/// <summary>
/// This holds the values for the current phase of the combat sequence. Which is a good way to exert control over the order in which things happen.
/// </summary>
public enum Combatphase
{
    /// <summary>
    /// None is 0, so an unset phase reads as None.
    /// </summary>
    None, Any, Begin, Initiative, Newturn, ChooseMovement, Movementgo, ChooseAttack, Attackgo, MoveAfterAttack, Turnover, Zone

}

/// <summary>
/// This holds the values for the types of button that can be clicked on during combat. The buttons which actually activate 
/// combat abilities (or other player choices) could be this or a player action.
/// </summary>
public enum Buttontypes
{
    /// <summary>
    /// None is 12 and Move, added after it, is 13; a fresh field defaults to Attack, not None.
    /// </summary>
    Attack, Booster, Phaseover, Extramove, AttackFirst, MoveFirst, AttackOver, MoveOver, TurnOver, MoveInstead, AttackInstead, BonusMove, None, Move
}

/// <summary>
/// This is a list of values that indicate what kind of trigger is coming off a conversation tree.
/// </summary>
public enum ClauseTypes
{
    /// <summary>
    /// Any is 0, the default for an unset clause.
    /// </summary>
    Any, AddBane, RemoveBane, AddBoon, RemoveBoon, CheckBane, CheckBoon, AttackAnimation, AttackParticle, ForcedMovement
}

public enum ForcedMoveTypes
{
    None, Push, Pull, Taunt, Flee
}

/// <summary>
/// This is a list of the effects of any attack (most importantly the first one).
/// ParticleProjectile is the typical arrow attack - a single yellow particle.
/// ParticleBomb is a red particle, often with some other burst.
/// </summary>
public enum AttackReactions
{
    /// <summary>
    /// None is 0, so an unset reaction means no effect.
    /// </summary>
    None, ParticleProjectile, ParticleBomb, PrimaryReaction, PrimaryParticle, SecondaryReaction, SecondaryParticle, BoonReaction, BoonParticle
}

/// <summary>
/// This holds the values for the different animation transition triggers for combat.
/// </summary>
public enum AnimationMatchStages
{
    Initial, Late, Destination
}

/// <summary>
/// This holds the values for the melee attack types - to get the right tweens to the hands as well as the right attack placement and grid effect.
/// </summary>
public enum AttackHitTypes
{
    /// <summary>
    /// Default is 0, the value of an unset field.
    /// </summary>
    Default, RightHand, LeftHand, TwoHand, Shield, Unarmed
}

/// <summary>
/// This holds the values for the different defence methods for the Petitioner - a melee defence and a ranged defence.
/// </summary>
public enum DefenceTypes
{
    Melee, Ranged
}

/// <summary>
/// This holds the values for the different foe attack methods.
/// </summary>
public enum FoeTypes
{
    Melee, Ranged
}

/// <summary>
/// This holds the action types a PC can take during combat.
/// </summary>
public enum PcActionTypes
{
    /// <summary>
    /// None is last (3); a fresh field defaults to Move.
    /// </summary>
    Move, Attack, Bonusmove, None
}

public enum Playstate
{

    /// <summary>
    /// Setup is 0, so walkmaster.pstate reads Setup until combatstart sets Combat.
    /// </summary>
    Setup, WalkTalk, Combat, Aventure, Intrigue
}

/// <summary>
/// This is the different things that could be attacked.
/// </summary>
public enum TargetTypes
{
    /// <summary>
    /// Nil is 0, the default for an unset target.
    /// </summary>
    Nil, AlliesOnly, FoesOnly, Primarytarget, AttackerinAOE, AttackerOutsideAOE, Onlyattacker, NotPrimary
}

public enum WeaponStyles
{
    /// <summary>
    /// None is last (8); a fresh field defaults to Default.
    /// </summary>
    Default, WeaponAndShield, DualWeapons, TwoHandedSwing, Spear, Pyromancy, Cryromancy, BowArrow, None
}
public enum WeaponTypes
{
    /// <summary>
    /// wargear.thisweapontype uses these values; Default is 0.
    /// </summary>
    Default, Slash, Pierce, Bash, Flame, Necrotic, Frost
}

public enum SFXTargetTypes
{
    /// <summary>
    /// None is 0, the default.
    /// </summary>
    None, PrimaryTarget, SecondaryTarget, BoonBuddy, BaneVic, FMPush
}

public enum Movetypes
{
    Run, Skip, Jump
}

/// <summary>
/// The sixteen classes, one for each fighting style and movement style combo.
/// </summary>
public enum cclass
{
    Warrior, Rogue, Berserker, PhaseBlade, Paladin, Zealot, Guardian, Wyrden,
    Grenadier, Ranger, Seeker, VoidSniper, Warmage, Sorcerer, Druid, Wizard
}
