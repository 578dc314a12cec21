namespace RenneVik.CBP;

/// <summary>
/// Group name and module key shared across the CBP module.
/// </summary>
public static class Constant
{
    /// <summary>
    /// CBP组名称
    /// </summary>
    public const string GroupName = "CBP";

    /// <summary>
    /// CBP模块
    /// </summary>
    public const string Module = "cbp";
}
