/*
 * Adds a setup tree node for the m_Measurement table. The class has no access modifier, so it is
 * internal to its assembly. The title is the table's display name from the data table container. A
 * click raises the shared CS editor topic with MeasurementEditorView, and the related table list
 * names m_Measurement alone.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    class MeasurementNode : SetupDBBackNodeBase
    {
        #region Constructors
        public MeasurementNode(IBackNode parentNode)
            : base(parentNode)
        { }

        #endregion

        #region Properties

        public override string NodeSectionName
        {
            get { return "Measurement"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The title is read from the container each time, so it reflects the table's
                // current display name.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["m_Measurement"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "MeasurementEditorView"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // Each read returns a new list, so callers may alter it freely without affecting
                // the node.
                var result = new List<string>() { "m_Measurement" };
                return result;
            }
        }
        #endregion
    }
}
