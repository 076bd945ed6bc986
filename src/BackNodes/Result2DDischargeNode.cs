/*
 * Adds a tree node for 2D discharge results. A click raises the Flooding2DViewActive event with
 * Result2DDischargeEditorView. Unlike the map and time series result nodes, it is shown only for
 * one kind of 2D domain.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.Flooding.Interface.Services;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
	public class Result2DDischargeNode: SetupBackNodeBase
	{
		#region Constructors

		public Result2DDischargeNode(IBackNode parentNode)
            : base(parentNode)
        { }

		#endregion

		#region Properties

		public override string NodeSectionName
		{
			get { return "M2DDischarge"; }
		}

		public override string TreeNodeTitle
		{
			get { return NodeViewAndSectionName.Result2DDischargeNodeTitle; }
		}

		public override string ActivateViewName
		{
			get { return "Result2DDischargeEditorView"; }
		}

		public override string TreeNodeClickEventName
		{
			get { return "Flooding2DViewActive"; }
		}

		#endregion

		#region Protected methods

		protected override bool CheckNodeVisibleRegular()
		{
			// The flooding service is fetched on each visibility check. The node is visible only
			// when the current 2D domain type is Estuary; any other domain type hides it.
			var floodingService = WorkItem.Services.Get<IFloodingService>(true);
			return (floodingService.FloodingDataContainer.Domain2DType == Domain2DType.Estuary);
		}
		#endregion
	}
}
