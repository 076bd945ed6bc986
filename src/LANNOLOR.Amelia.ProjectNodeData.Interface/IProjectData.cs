namespace LANNOLOR.Amelia.ProjectNodeData.Interface
{
    /// <summary>
    /// Data held by a project back node and edited in its views.
    /// </summary>
    public interface IProjectData
    {
    }
}
