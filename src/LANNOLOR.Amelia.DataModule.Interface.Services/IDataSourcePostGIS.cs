using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;

namespace LANNOLOR.Amelia.DataModule.Interface.Services
{
    /// <summary>
    /// The data module's database service: connects to, creates and opens the database of a setup.
    /// </summary>
    public interface IDataSourcePostGIS
    {
        bool TestConnection(ProjectModuleSelectionData settings);

        bool CreateDatabase(ProjectModuleSelectionData settings);

        bool OpenDatabase(ProjectModuleSelectionData settings);
    }
}
