// Stand-in for Photon's ErrorCode, from the networking library that no registry serves: the two
// codes that PhotonEnums.cs reads.
public class ErrorCode
{
	public const int InvalidRegion = 32756;
	public const int MaxCcuReached = 32757;
}
