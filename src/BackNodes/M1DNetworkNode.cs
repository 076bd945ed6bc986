/*
 * Defines the 1D network group node, which has a constant title. It is shown only when the
 * project's simulation modules enable the collection system, with no second flag needed as
 * Controls and Flow2D require.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.Navigator.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class M1DNetworkNode : SetupBackNodeBase
    {
        public M1DNetworkNode(IBackNode parentNode) : base(parentNode) { }

        public override string NodeSectionName
        {
            get { return "M1DNetwork"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                return NodeViewAndSectionName.M1DNetworkNodeTitle;
            }
        }

        protected override bool CheckNodeVisibleRegular()
        {
            var setupRootNode = RootBackNode as SetupRootNode;
            // The flag comes from the root's general modules data; data that is not a
            // ProjectSimulationModule hides the node.
            var simulationModuleData = setupRootNode.GeneralModules.BackNodeProjectData;
            var projectSimulationModuleNodeData = simulationModuleData as ProjectSimulationModule;
            if (projectSimulationModuleNodeData == null)
            {
                return false;
            }
            // The collection system flag alone decides visibility here.
            return projectSimulationModuleNodeData.EnableCollectionSystem;
            
        }
    }
}
