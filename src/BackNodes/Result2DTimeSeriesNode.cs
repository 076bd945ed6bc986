/*
 * Adds a tree node for 2D result time series. A click raises the Flooding2DViewActive event and
 * activates Result2DTimeSeriesEditorView. Unlike Result2DDischargeNode, it does not override the
 * visibility check, so the domain type plays no part here.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.Flooding.Interface.Services;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class Result2DTimeSeriesNode : SetupBackNodeBase
    {
        #region Constructors

        public Result2DTimeSeriesNode(IBackNode parentNode)
            : base(parentNode)
        { }

        #endregion

        #region Properties

        public override string NodeSectionName
        {
            get { return "M2DTimeSeries"; }
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.Result2DTimeSeriesNodeTitle; }
        }

		public override string ActivateViewName
		{
			get { return "Result2DTimeSeriesEditorView"; }
		}

		public override string TreeNodeClickEventName
		{
			get { return "Flooding2DViewActive"; }
		}

		#endregion
	}
}
