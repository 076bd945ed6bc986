namespace LANNOLOR.Amelia.Infrastructure.Interface.Enum
{
    /// <summary>
    /// Why a project's data was (re)loaded.
    /// </summary>
    public enum InvokeReason
    {
        New,
        Load,
        Open,
        ProjectFileLoaded
    }
}
