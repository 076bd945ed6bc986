/*
 * Adds a setup tree node for the msm_LIDcontrol table. Its title is that table's display name from
 * the data table container. A click raises the shared CS editor topic and opens
 * LIDControlEditorView. The related table list returns the same table name.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class LIDControlNode : SetupDBBackNodeBase
    {
        #region Constructors
        public LIDControlNode(IBackNode parentNode)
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
            get { return "LIDControl"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The title is looked up again on every read, so it always shows the container's
                // current display name for msm_LIDcontrol.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["msm_LIDcontrol"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "LIDControlEditorView"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // The list is built inline on each read, so every caller gets its own copy to
                // modify.
                return new List<string>() { "msm_LIDcontrol" };
            }
        }
        #endregion
    }
}
