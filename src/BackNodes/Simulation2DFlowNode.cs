using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// 2D flow simulation node with a constant title and a fixed visibility rule.
    /// </summary>
    public class Simulation2DFlowNode : SetupBackNodeBase
    {
        #region Construct
        public Simulation2DFlowNode(IBackNode parentNode)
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
            get { return "Sim2DFlow"; }
        }
        /// <summary>
        /// Gets the title of the tree node.
        /// </summary>
        /// <value>
        /// The title of the tree node.
        /// </value>
        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.Simulation2DFlowNodeTitle; }
        }
        #endregion
        /// <summary>
        /// Always shown, whatever the module flags are. Result2DResultsNode, by contrast, depends
        /// on Enable2DOverland.
        /// </summary>
        protected override bool CheckNodeVisibleRegular()
        {
            return true;
        }
    }
}
