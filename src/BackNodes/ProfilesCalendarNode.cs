/*
 * Adds a setup tree node for the profiles calendar, backed by the ms_DPSchedule table. Its title
 * is that table's display name from the data table container. A click raises the shared CS editor
 * topic and activates DPScheduleEditorView. The related table list repeats ms_DPSchedule as its
 * only entry.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class ProfilesCalendarNode : SetupDBBackNodeBase
    {
        #region Constructors
        public ProfilesCalendarNode(IBackNode parentNode)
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
            get { return "ProfilesCalendar"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The title is resolved on every read, so a change to the table's display name in
                // the container appears at once.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["ms_DPSchedule"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "DPScheduleEditorView"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // A fresh list is created for each read, so changes a caller makes are not seen by
                // the next caller.
                var result = new List<string>() { "ms_DPSchedule" };
                return result;
            }
        }
        #endregion
    }
}
