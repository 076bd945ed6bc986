/*
 * Defines the Flow2D group node, which has a constant title. It is shown only when the project's
 * simulation modules enable both 2D overland flow and the collection system.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class Flow2DNode : SetupBackNodeBase
    {
        public Flow2DNode(IBackNode parentNode)
            : base(parentNode) { }

        public override string NodeSectionName
        {
            get { return "Flow2D"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                return NodeViewAndSectionName.Flow2DNodeTitle;
            }
        }

        protected override bool CheckNodeVisibleRegular()
        {
            // The flags are read from the root's general modules data; if that data is not a
            // ProjectSimulationModule, the node is hidden.
            var setupRootNode = RootBackNode as SetupRootNode;
            var simulationModuleData = setupRootNode.GeneralModules.BackNodeProjectData;
            var projectSimulationModuleNodeData = simulationModuleData as ProjectSimulationModule;
            if (projectSimulationModuleNodeData == null)
            {
                return false;
            }

            // Both must hold. For example, 2D overland on with the collection system off returns
            // false.
            return projectSimulationModuleNodeData.Enable2DOverland &&
                    projectSimulationModuleNodeData.EnableCollectionSystem;
        }
    }
}
