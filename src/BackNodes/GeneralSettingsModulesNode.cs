/*
 * Adds the node that holds the simulation module flags, which other setup nodes read to decide
 * whether they are shown. Its project data is a ProjectSimulationModule created with the
 * collection system and rainfall enabled. Property changes are published on a global event broker
 * topic. It also names the setup root nodes whose visibility is tied to these flags.
 */
using System;
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class GeneralSettingsModulesNode : SetupBackNodeBase
    {
        public GeneralSettingsModulesNode(IBackNode parentNode)
			: base(parentNode)
        {}

		/// <summary>
		/// Global scope lets subscribers in any work item receive changes to the module flags, not
		/// only subscribers in this node's own work item.
		/// </summary>
		[EventPublication("topic://EventBrokerNode/SimulationModulesNodePropertyChanged", PublicationScope.Global)]
		public override event EventHandler<BackNodeDataChangedEventArg> PropertyChanged;

		public override string ActivateViewName
	    {
			get { return "GeneralSettingModulesView"; }
	    }

	    public override string TreeNodeClickEventName
	    {
			get { return "topic://Navigator/GeneralModuleViewActive"; }
	    }

		public override string TreeNodeTitle
	    {
		    get { return "Modules"; }
	    }

		public override string NodeSectionName
		{
			get { return "Modules"; }
		}

		protected override void InitBackNodeData()
		{
			// Only these two flags are set here. For example, CatchmentsNode, which needs only
			// EnableRainFall, is visible with this data.
			BackNodeProjectData = new ProjectSimulationModule(){EnableCollectionSystem = true,EnableRainFall = true};
		}

		protected override List<IBackNode> GetVisibilityRelativeNodes()
		{
			// The list holds ten nodes taken from the setup root. BoundaryWaterQualityNode, for
			// one, tests flags of this node's data in its own visibility check.
			return new List<IBackNode>()
            {
                (RootBackNode as SetupRootNode).M1DNetworkNode,
                (RootBackNode as SetupRootNode).SimulationParameters,
                (RootBackNode as SetupRootNode).SimulationParametersHD,
                (RootBackNode as SetupRootNode).ControlsNode,
                (RootBackNode as SetupRootNode).RunoffNode,
                (RootBackNode as SetupRootNode).Flow2DNode,
                (RootBackNode as SetupRootNode).Result2DResultsNode,
                (RootBackNode as SetupRootNode).LongTermStaticNode,
				(RootBackNode as SetupRootNode).WaterQualityNode,
				(RootBackNode as SetupRootNode).BoundaryWaterQualityNode,
			};
		}
	}
}
