/*
 * Adds a setup tree node for the stop criterion, backed by the msm_LTSRunS table. The title is
 * that table's display name in the data table container. A click raises the shared CS editor topic
 * with LTSRunSEditorView, and the related table list holds only msm_LTSRunS.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class LTSRunSNode : SetupDBBackNodeBase
    {
        #region Constructors
        public LTSRunSNode(IBackNode parentNode)
            : base(parentNode)
        { }
        #endregion

        #region Properties

        public override string NodeSectionName
        {
            get { return "StopCriterion"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The container is consulted on every read of the title, so the text follows the
                // current display name.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["msm_LTSRunS"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "LTSRunSEditorView"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // A new one-entry list is built per read, so a caller's changes never persist.
                return new List<string>() { "msm_LTSRunS" };
            }
        }
        #endregion
    }
}
