namespace MiraLio
{
    /// <summary>
    /// Has no members yet; it serves only as the type of EltetraModule.Category.
    /// </summary>
    public class EltetraModuleCategory
    {
    }
}
