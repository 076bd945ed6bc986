/*
 * Adds a tree node for topography with the section name NaturalChannelName. A click opens
 * TopographyEditorView through the shared CS editor topic. The node carries a
 * ProjectNaturalChannelData instance as its project data.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
	public class TopographyNode : SetupBackNodeBase
	{
		private string activateViewName;

		public TopographyNode(IBackNode parentNode)
			: base(parentNode)
		{
		}

		public override string NodeSectionName
		{
			get
			{
				return "NaturalChannelName";
			}
		}

		public override string TreeNodeTitle
		{
			get
			{
				return NodeViewAndSectionName.TopographyNodeTitle;
			}
		}

		public override string TreeNodeClickEventName
		{
			get { return "topic://MouseModule/CsEditorViewsActive"; }
		}

		public override string ActivateViewName
		{
			get { return "TopographyEditorView"; }
		}

		protected override void InitBackNodeData()
		{
			// Replaces the node's project data with a new ProjectNaturalChannelData, so the
			// topography view works on data of that type.
			BackNodeProjectData = new ProjectNaturalChannelData();
		}
	}
}
