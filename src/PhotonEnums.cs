/// <summary>
/// Host Type for Matchmaking
/// </summary>
public enum MatchmakingMode : byte
{
    // FillRoom
    // Fills up rooms (oldest first) to get players together as early as possible. 
    // Makes v1.2.5 and older clients compatible.
    FillRoom,

    // SerialMatching
    // Distributes players across available rooms sequentially but takes filter into account. Without filter, rooms get players evenly distributed. 
    SerialMatching,

    // RandomMatching
    // Joins a (fully) random room. Expected properties must match but aside from this, any available room might be selected.
    RandomMatching
}


/// <summary>
/// Defines the available join types of the client right now.
/// </summary>
internal enum JoinType
{
    /// <summary>
    /// Internal, so only code in the same assembly can use it.
    /// </summary>
    CreateGame,
    JoinGame,
    JoinRandomGame,
    JoinOrCreateOnDemand
}

/// <summary>
/// Peer or client connection states, named in the context of Photon.
/// </summary>
public enum PeerState
{
    /// <summary>
    /// Values follow declaration order from 0, so inserting a member renumbers every later state.
    /// </summary>
    Uninitialized,
    PeerCreated,    // this only happens in the game server code paths, as the Origin Server is not based on the peer/client implementation
    Connecting,
    Connected,
    Queued,
    Authenticated,
    JoinedLobby,
    DisconnectingFromMasterserver,
    ConnectingToGameserver,
    ConnectedToGameserver,
    Joining,
    Joined,
    Leaving,            // leave to either lobby or game
    DisconnectingFromGameserver,
    ConnectingToMasterserver,
    ConnectedComingFromGameserver,
    QueuedComingFromGameserver,
    Disconnecting,
    Disconnected,
    ConnectedToMaster
}

/// <summary>
/// Basic states of the connection.
/// </summary>
public enum ConnectionState
{
    /// <summary>
    /// Disconnected is 0, the default for an unset field.
    /// </summary>
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}

/// <summary>
/// Available regions for use with Photon Cloud
/// </summary>
public enum CloudServerRegion
{
    /// <summary>
    /// EU is 0, so an unset field means EU.
    /// </summary>
    EU,
    US,
    Asia,
    Japan  // not fully done yet. this cloud cluster does not allow access from other locations
}

/// <summary>
/// Optional custom Authentication services used to verify a user/client. 
/// </summary>
public enum CustomAuthenticationType : byte
{
    /// <summary>Use a custom authentication service, no predefined by Photon.</summary>
    Custom = 0,

    /// <summary> Authenticates users by their Steam Account. Set parameters userid and ticket</summary>
    Steam = 1,

    /// <summary> Authenticates users by their Facebook Account. Set parameters username and token</summary>
    Facebook = 2,

    /// <summary> Disables custom authentication. Same as not providing any AuthenticationValues for connect.</summary>
    None = byte.MaxValue

}

/// <summary>
/// Enumerates reasons for disconnects. Most disconnect causes are internal.
/// 
/// </summary>
public enum DisconnectCause
{
    #pragma warning disable 1591
    /// <summary>
    /// Values are set explicitly, so declaration order does not matter here.
    /// </summary>
    ExceptionOnConnect = 1023, // (StatusCode.ExceptionOnConnect)
    SecurityExceptionOnConnect = 1022, // (StatusCode.SecurityExceptionOnConnect)

    /// <summary>
    /// Shares 1040 with DisconnectByClientTimeout, so ToString on that value may give either name.
    /// </summary>
    [System.Obsolete("Replaced by clearer: DisconnectByClientTimeout")]
    TimeoutDisconnect = 1040, // (StatusCode.TimeoutDisconnect)
    DisconnectByClientTimeout = 1040,
    
    InternalReceiveException = 1039, // (StatusCode.InternalReceiveException)

    /// <summary>
    /// Shares 1041 with DisconnectByServerTimeout, with the same ToString ambiguity.
    /// </summary>
    [System.Obsolete("Replaced by clearer: DisconnectByServerTimeout")]
    DisconnectByServer = 1041, // (StatusCode.DisconnectByServer)
    DisconnectByServerTimeout = 1041,

    DisconnectByServerLogic = 1043,
    DisconnectByServerUserLimit = 1042, // (StatusCode.DisconnectByServerUserLimit)
    Exception = 1026, // (StatusCode.Exception)
    /// <summary>
    /// Takes its value from the ErrorCode constant and follows it if that changes.
    /// </summary>
    InvalidRegion = ErrorCode.InvalidRegion, // 32756 (0x7FFF FFF4) Authentication failed. Possible cause: AppId is unknown to Photon (in cloud service). (ErrorCode.InvalidRegion)
    MaxCcuReached = ErrorCode.MaxCcuReached  // 32757 (0x7FFF FFF5) Authorization failed. The Photon Cloud subscription CCU limit was reached.
    #pragma warning restore 1591
}

/// <summary>
/// Option to synchronize Rigidbody's velocity and angularVelocity when observed by a PhotonView.
/// </summary>
public enum OnSerializeRigidBody
{
    /// <summary>Synchronize the velocity of the parent objectwith this Rigidbody's velocity.</summary>
    OnlyVelocity,
    /// <summary>Synchronize the angularVelocity of the parent object with this Rigidbody's angularVelocity.</summary>
    OnlyAngularVelocity,
    /// <summary>Synchronize the velocity and angularVelocity of the parent object with this Rigidbody's velocity and angularVelocity.</summary>
    All
}
/// <summary>
/// Option to synchronize a Transform when observed by a PhotonView.
/// </summary>
public enum OnSerializeTransform
{
    /// <summary>Only synchronize the position of this Transform.</summary>
    OnlyPosition,
    /// <summary>Only synchronize the rotation of this Transform.</summary>
    OnlyRotation,
    /// <summary>Only synchronize the scale of this Transform.</summary>
    OnlyScale,
    /// <summary> Synchronize the position and the rotation of this Transform.</summary>
    PositionAndRotation,
    /// <summary> Synchronize the position, the rotation and the scale of this Transform.</summary>
    All
}
/// <summary>
/// Options to synchronize a view via Photon.
/// </summary>
/// <remarks>
/// OnSerialize (on each frame) is the most common way to synchronize - but some objects also need to synchronize manually
/// so they can be at the right place in time.
/// </remarks>
public enum ViewSynchronization
{
    /// <summary>Turns synchronization off.</summary>
    Off,
    /// <summary>Sends reliably, compressed against the previously sent values.</summary>
    ReliableDeltaCompressed,
    /// <summary>Uses unreliable updates without any compression.</summary>
    Unreliable,
    /// <summary>Uses unreliable messages if value changed since the previous update. May have deltacompression.</summary>
    UnreliableOnChange
}

/// <summary>
/// Target options for sending RPCs.
/// </summary>
public enum  PhotonTargets
{
    /// <summary>
    /// Sends the RPC to everyone else and executes it immediately on this client. Player who join later will not execute this RPC.
    /// </summary>
    All,

    /// <summary>
    /// Sends the RPC to everyone else. This client does not execute the RPC. Player who join later will not execute this RPC.
    /// </summary>
    Others,

    /// <summary>
    /// Sends the RPC to MasterClient only. If this client is Master, the RPC is executed immediately. Note: Conditional logic must assure that the RPC is not sent when the MasterClient is null (which is true when no one is in the room). Otherwise, the RPC will queue up for "nobody" and is never executed.
    /// </summary>
    MasterClient,

    /// <summary>
    /// Sends the RPC to everyone else and executes it immediately on this client. The RPC is buffered, so players joining later execute it as well.
    /// </summary>
    AllBuffered,

    /// <summary>
    /// Sends the RPC to everyone else. This client does not execute the RPC. The RPC is buffered, so players joining later execute it as well.
    /// </summary>
    OthersBuffered
}

/// <summary>
/// Available log levels for Photon's DebugOut which is also used in PUN.
/// 
/// </summary>
public enum PhotonLogLevel
{
    /// <summary>Show only errors. Minimal output. Note: Some might be "operational" errors.</summary>
    ErrorsOnly,

    /// <summary>Logs some of the workflow, calls and results.</summary>
    Informational,

    /// <summary>Every available log call gets into the console/log. Only for debugging. Reduces performance.</summary>
    Full
}

/// <summary>
/// Tile types of the demo level.
/// </summary>
public enum DemoTileType : byte
{
    /// <summary>
    /// Byte-backed: Down is 0, Flat 1, Up 2.
    /// </summary>
    Down,
    Flat,
    Up
}
