/*
 * Describes a setup tree node that uses no database tables. Its title comes from a shared constant
 * instead of a table's display name, and its section and view names are fixed strings.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class Flow2DBoundaryNode : SetupBackNodeBase
    {
        string activateViewName;

        public Flow2DBoundaryNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get
            {
                return "Flow2DBoundaryName";
            }
        }

        public override string TreeNodeTitle
        {
            get
            {
                return NodeViewAndSectionName.Flow2DBoundaryNodeTitle;
            }
        }

        public override string ActivateViewName
        {
            get
            {
                return "Flow2DBoundaryEditorView";
            }
        }

        public override string TreeNodeClickEventName
        {
            get
            {
                return "Flooding2DViewActive";
            }
        }



    }
}
