/*
 * A setup tree node whose title is the display name of the msm_LTSRunS table, fetched from the
 * data table container on each read. It sets no view, click topic or related tables.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class StatisticsStopCriterionNode : SetupBackNodeBase
    {
        public StatisticsStopCriterionNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "StopCriterion"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // Passing true makes a missing container service throw instead of yielding null.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable statisticsTable = dataTableContainer["msm_LTSRunS"];
                return statisticsTable.TableDisplayName;
            }
        }
    }
}
