/*
 * Adds a setup tree node for statistics results. Its title is the display name of
 * msm_LTSResultLocal, and a click opens LTSResultEditorView through the shared CS editor topic.
 * Its section name, Statistics, matches the one returned by LTSNode.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class LTSResultNode : SetupDBBackNodeBase
    {
        #region Constructors
        public LTSResultNode(IBackNode parentNode)
            : base(parentNode)
        { }
        #endregion

        #region Properties

        public override string NodeSectionName
        {
            get { return "Statistics"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The title is fetched from the data table container on every read, using the
                // local result table rather than msm_LTSResult.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["msm_LTSResultLocal"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "LTSResultEditorView"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // A new list is returned on each read, naming msm_LTSResult and then
                // msm_LTSResultLocal.
                return new List<string>() { "msm_LTSResult", "msm_LTSResultLocal" };
            }
        }
        #endregion
    }
}
