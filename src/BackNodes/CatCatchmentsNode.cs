/*
 * Adds a setup tree node for the msm_Catchment table and its CatchmentsEditorView editor. The
 * title is taken from the table's display name in the data table container, and a click raises the
 * shared CS editor topic. Its section name, Catchments, is the same string CatchmentsNode returns.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class CatCatchmentsNode : SetupDBBackNodeBase
    {
        #region Constructors
        public CatCatchmentsNode(IBackNode parentNode)
            : base(parentNode)
        { }
        #endregion

        #region Properties

		public override string NodeSectionName
		{
			get { return "Catchments"; }
		}

        /// <summary>
        /// Gets the text String know from Tree Viewer
        /// </summary>
        /// <returns></returns>
        public override string TreeNodeTitle
        {
            get
            {
                // The container lookup runs on each read of the title, so the displayed text
                // always reflects the container's current display name for msm_Catchment.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["msm_Catchment"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "CatchmentsEditorView"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // Each read builds a new one-entry list, so changes by a caller stay local to that
                // copy.
                var result = new List<string>() { "msm_Catchment" };
                return result;
            }
        }
        #endregion
    }
}
