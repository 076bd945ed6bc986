/*
 * Setup-tree node for the demand allocation editor: besides its title, it names the view
 * DemAllocEditorView, the WD editor click topic and the section WDDemAlloc.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class WDDemandAllocationNode : SetupBackNodeBase
    {
        public WDDemandAllocationNode(IBackNode parentNode)
            : base(parentNode)
        {

        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDDemandAllcNodeTitle; }
        }

        public override string ActivateViewName
        {
            get { return "DemAllocEditorView"; }
        }

        /// <summary>
        /// SetupTreeViewPresenter.DeleteScenario fires this topic for the selected node, but only
        /// when both this and ActivateViewName are non-empty.
        /// </summary>
        public override string TreeNodeClickEventName { get { return "topic://WDEditors/WdEditorViewsActive"; } }

        public override string NodeSectionName
        {
            get { return "WDDemAlloc"; }
        }
    }
}
