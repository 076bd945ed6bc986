/*
 * Defines the Controls group node, which has a constant title and declares the msm_RTC table. The
 * node is shown only when the project's simulation modules enable both real-time control and the
 * collection system.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ControlsNode : SetupDBBackNodeBase
    {
        public ControlsNode(IBackNode parentNode) : base(parentNode) { }

        public override string NodeSectionName
        {
            get { return "Controls"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                return NodeViewAndSectionName.ControlsNodeTitle;
            }
        }

        protected override bool CheckNodeVisibleRegular()
        {
            // Visibility comes from the root's general modules data, which must be a
            // ProjectSimulationModule; any other type hides the node.
            var setupRootNode = RootBackNode as SetupRootNode;
            var simulationModuleData = setupRootNode.GeneralModules.BackNodeProjectData;
            var projectSimulationModuleNodeData = simulationModuleData as ProjectSimulationModule;
            if (projectSimulationModuleNodeData == null)
            {
                return false;
            }

            // Both flags must be on. For example, real-time control on with the collection system
            // off gives false, and the node stays hidden.
            return projectSimulationModuleNodeData.EnableRealTimeControl &&
                    projectSimulationModuleNodeData.EnableCollectionSystem;
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                return new List<string> { "msm_RTC" };
            }
        }
    }
}
