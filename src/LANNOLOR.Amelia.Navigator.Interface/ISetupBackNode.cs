/*
 * Extends a project tree node with what the setup tree needs: the section and view it maps to, how
 * it is drawn, whether it is valid or touched, and a lookup of nodes by key.
 */
using System.Collections.Generic;
using System.Drawing;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.Navigator.Interface
{
    /// <summary>
    /// A node of the setup tree.
    /// </summary>
    public interface ISetupBackNode : IBackNode
    {
        string NodeSectionName { get; }

        string ActivateViewName { get; }

        string TreeNodeClickEventName { get; }

        bool Visible { get; }

        bool Bold { get; }

        bool IsValid { get; set; }

        bool Touched { get; set; }

        Dictionary<string, ISetupBackNode> GetNodeIdDictionary();

        Bitmap GetBitmap();

        int FindMyIndex(bool ignoreVisible);

        /// <summary>
        /// Takes an editor's data; updateAll is the same flag that
        /// ISetupDataAccessor.UpdateBackNode carries.
        /// </summary>
        void UpdataBackNode(IProjectData uiData, bool updateAll);

        void CheckNodeVisibility();
    }
}
