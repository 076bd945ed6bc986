namespace LANNOLOR.Amelia.SysCommonModule.Interface.Services
{
    /// <summary>
    /// What the application is busy with.
    /// </summary>
    public interface IProjectStatusManager
    {
        bool MDBImportOngoing { get; }
    }
}
