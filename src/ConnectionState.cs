/*
 * The steps of the two-click influence connection that Model.ProcessInfluence runs.
 */
namespace Dcide
{
    public enum ConnectionState
    {
        Idle,
        WaitingForStart,
        WaitingForEnd,
        AbortedIllegal
    }
}
