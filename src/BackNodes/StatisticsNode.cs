/*
 * An obsolete setup tree node with a fixed section key and a constant title. It is shown only when
 * the general modules' project data enables both long-term statistics and the collection system.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    [System.Obsolete]
    public class StatisticsNode : SetupBackNodeBase
    {
        public StatisticsNode(IBackNode parentNode) : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "Statistics"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.StatisticsNodeTitle; }
        }

        /// <summary>
        /// Reads the simulation module data from the root's GeneralModules node and hides the node
        /// if that data is not a ProjectSimulationModule. Otherwise both flags must be true; for
        /// example, EnableLongTimeStat true with EnableCollectionSystem false still hides it.
        /// </summary>
        protected override bool CheckNodeVisibleRegular()
        {
            SetupRootNode rootNode = RootBackNode as SetupRootNode;
            ProjectSimulationModule simulationModuleProjectData = rootNode.GeneralModules.BackNodeProjectData as ProjectSimulationModule;
            if (simulationModuleProjectData == null)
            {
                return false;
            }
            return simulationModuleProjectData.EnableLongTimeStat&&simulationModuleProjectData.EnableCollectionSystem;
        }
    }
}
