/*
 * Defines the water quality setup node, which is visible only when the project's simulation module
 * enables both the collection system and water quality.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class WaterQualityNode : SetupBackNodeBase
    {
        public WaterQualityNode(IBackNode parentNode) : base(parentNode)
        {
        }
        public override string NodeSectionName
        {
            get { return "WaterQuality"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WaterQualityNodeTitle; }
        }

        protected override bool CheckNodeVisibleRegular()
        {
            var ownRootNode = RootBackNode as SetupRootNode;
            var projectSimulationModule = ownRootNode.GeneralModules.BackNodeProjectData as ProjectSimulationModule;
            // When the project data is not a ProjectSimulationModule, the cast yields null and the
            // node stays hidden.
            if (projectSimulationModule == null)
            {
                return false;
            }
            // Both flags must be true; either one alone keeps the node hidden.
            return projectSimulationModule.EnableCollectionSystem && projectSimulationModule.EnableWaterQuality;
        }
    }
}
