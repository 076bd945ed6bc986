/*
 * Adds a setup tree node for the stop criterion matrix. The node is backed by the msm_LTSRunM
 * table, whose display name in the data table container is the title. A click raises the shared CS
 * editor topic with LTSRunMEditorView, and the related table list holds only msm_LTSRunM.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class LTSRunMNode : SetupDBBackNodeBase
    {
        #region Constructors
        public LTSRunMNode(IBackNode parentNode)
            : base(parentNode)
        { }
        #endregion

        #region Properties

        public override string NodeSectionName
        {
            get { return "StopCriterionMatrix"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The title is resolved from the container each time it is read, so it is never
                // stale.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["msm_LTSRunM"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "LTSRunMEditorView"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // Each read creates a new single-entry list, so callers get an independent copy.
                return new List<string>() { "msm_LTSRunM" };
            }
        }
        #endregion
    }
}
