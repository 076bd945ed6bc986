using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.Symbology.Interface.Services
{
    /// <summary>
    /// The symbology module's layer properties by layer name.
    /// </summary>
    public interface ISymbologyDataAccessor
    {
        IProjectData GetBackNodeData(string key);
    }
}
