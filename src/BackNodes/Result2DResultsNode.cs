using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Result node for 2D results; it is visible only when 2D overland flow is enabled in the
    /// general module settings.
    /// </summary>
    public class Result2DResultsNode : SetupBackNodeBase
    {
        #region Construct
        public Result2DResultsNode(IBackNode parentNode)
            : base(parentNode)
        {
        }
        #endregion

        #region Messages
        #endregion

        #region Abstract class methods
        /// <summary>
        /// Gets the name of the node section.
        /// </summary>
        /// <value>
        /// The name of the node section.
        /// </value>
        public override string NodeSectionName
        {
            get { return "M2DResults"; }
        }
        /// <summary>
        /// Gets the title of the tree node.
        /// </summary>
        /// <value>
        /// The title of the tree node.
        /// </value>
        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.Result2DResultsNodeTitle; }
        }
        #endregion
        /// <summary>
        /// Hidden when the general modules node holds no ProjectSimulationModule data or holds data
        /// of another type.
        /// </summary>
        protected override bool CheckNodeVisibleRegular()
        {
            // Relies on the tree root being a SetupRootNode to reach its GeneralModules node.
            SetupRootNode rootNode = RootBackNode as SetupRootNode;
            ProjectSimulationModule simulationModuleProjectData = rootNode.GeneralModules.BackNodeProjectData as ProjectSimulationModule;
            if (simulationModuleProjectData == null)
            {
                return false;
            }
            return simulationModuleProjectData.Enable2DOverland;
        }
    }
}
