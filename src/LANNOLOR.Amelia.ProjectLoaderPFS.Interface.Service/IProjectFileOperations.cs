/*
 * Holds the open project's root data and layout manager, and the modified flag that
 * BackNodeEditorPresenterBase.SetProjectFileModified sets.
 */
using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;
using LANNOLOR.LayoutIO;

namespace LANNOLOR.Amelia.ProjectLoaderPFS.Interface.Service
{
    /// <summary>
    /// The open project file.
    /// </summary>
    public interface IProjectFileOperations
    {
        ProjectRootData ProjectRootNodeData { get; }

        CommonLayoutManager LayoutManager { get; }

        bool IsModified { get; set; }
    }
}
