/*
 * Adds a grouping tree node for catchments. It is shown only when rainfall is enabled in the
 * simulation module settings held by the setup root's general modules node.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
	public class CatchmentsNode: SetupBackNodeBase
	{
		#region Constructors

		public CatchmentsNode(IBackNode parentNode)
			: base(parentNode)
        { }

		#endregion

		#region Properties

		public override string NodeSectionName
		{
			get { return "Catchments"; }
		}

		public override string TreeNodeTitle
		{
			get { return NodeViewAndSectionName.CatchmentsNodeTitle; }
		}
		#endregion

	    protected override bool CheckNodeVisibleRegular()
	    {
			var rootNode = RootBackNode as SetupRootNode;

			// If the data is not a ProjectSimulationModule, the node is hidden. With the data
			// GeneralSettingsModulesNode creates, where EnableRainFall is true, the node is shown.
			var settingModules = rootNode.GeneralModules.BackNodeProjectData as ProjectSimulationModule;
			if (settingModules == null)
				return false;

		    return settingModules.EnableRainFall;		    
	    }
	}
}
