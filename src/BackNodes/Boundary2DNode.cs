/*
 * Adds a tree node for the 2D boundaries section, with a fixed section name and a title taken from
 * the shared title constants. Whether it is shown depends on the simulation module flags held by
 * the setup root's general modules node.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class Boundary2DNode : SetupBackNodeBase
    {
        #region Constructors
        public Boundary2DNode(IBackNode parentNode)
            : base(parentNode)
        { }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the node section.
        /// </summary>
        /// <returns></returns>
        public override string NodeSectionName
        {
            get { return "M2DBoundaries"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
				return NodeViewAndSectionName.Boundary2DNodeTitle;
            }
        }
        #endregion

	    protected override bool CheckNodeVisibleRegular()
	    {
			// Visibility reads the module settings from the general modules node. If that node's
			// project data is not a ProjectSimulationModule, the node stays hidden.
			var rootNode = RootBackNode as SetupRootNode;

			var settingModules = rootNode.GeneralModules.BackNodeProjectData as ProjectSimulationModule;
			if (settingModules == null)
				return false;

		    // Both flags must be set. For example, Enable2DOverland true with
		    // EnableCollectionSystem false hides the node.
		    return settingModules.Enable2DOverland && settingModules.EnableCollectionSystem;		    
	    }
	}
}
