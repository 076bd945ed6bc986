/*
 * Links the msm_BBoundary table to its editor. The node title is that table's display name, read
 * from the data table container service on each access. A click raises the shared CS editor topic
 * with HdBoundaryConditionEditorView. The same table is the only entry in the related table list.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class BoundaryWaterNode : SetupDBBackNodeBase
    {
        #region Constructors

        public BoundaryWaterNode(IBackNode parentNode)
            : base(parentNode)
        { }
        #endregion

        #region Properties

        public override string NodeSectionName
        {
            get { return "NetLoads"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The container is requested through the work item's services each time the title
                // is read, so nothing is held between reads.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["msm_BBoundary"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "HdBoundaryConditionEditorView"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // A fresh single-entry list is returned on each read, so changes made by a caller
                // do not carry over.
                var result = new List<string>() { "msm_BBoundary" };
                return result;
            }
        }

        #endregion
    }
}
