using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Entry for the 2D mesh definition. Its title comes from NodeViewAndSectionName rather than a
    /// database table.
    /// </summary>
    public class Flow2DMeshDefinitionNode : SetupBackNodeBase
    {
        private string activateViewName;

        public Flow2DMeshDefinitionNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get
            {
                return "Flow2DMeshDefinitionName";
            }
        }

        public override string TreeNodeTitle
        {
            get
            {
                return NodeViewAndSectionName.Flow2DDomainNodeTitle;
            }
        }

        public override string ActivateViewName
        {
            get
            {
                return "MeshDefinitionEditorView";
            }
        }

        public override string TreeNodeClickEventName
        {
            // Uses the 2D flooding event name instead of the editor-views topic that the
            // table-backed nodes use.
            get
            {
                return "Flooding2DViewActive";
            }
        }
    }
}
