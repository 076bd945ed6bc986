/*
 * Adds a grouping tree node for statistics. It uses the section name Statistics, the same string
 * as LTSResultNode, and takes its title from the shared constants. It is visible only when
 * long-term statistics and the collection system are both enabled in the general modules data.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class LTSNode : SetupBackNodeBase
    {

        #region Constructors
        public LTSNode(IBackNode parentNode)
            : base(parentNode)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the node section.
        /// </summary>
        /// <returns></returns>
        public override string NodeSectionName
        {
            get { return "Statistics"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.StatisticsNodeTitle; }
        }
        #endregion

        protected override bool CheckNodeVisibleRegular()
        {
            var rootNode = RootBackNode as SetupRootNode;

            // If the general modules data is not a ProjectSimulationModule, the node is hidden.
            var settingModules = rootNode.GeneralModules.BackNodeProjectData as ProjectSimulationModule;
            if (settingModules == null)
                return false;

            // Both flags are required. For example, EnableLongTimeStat true with
            // EnableCollectionSystem false hides the node.
            return settingModules.EnableLongTimeStat && settingModules.EnableCollectionSystem;
        }
    }
}
