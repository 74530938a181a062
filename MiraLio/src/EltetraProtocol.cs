namespace MiraLio
{
    /// <summary>
    /// Has no members yet; it serves only as the element type of EltetraModule.Protocols.
    /// </summary>
    public class EltetraProtocol
    {
    }
}
