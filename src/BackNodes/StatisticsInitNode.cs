/*
 * A setup tree node whose title is the display name of the msm_LTSInit table, looked up from the
 * data table container on each read. It sets no view, click topic or related tables of its own.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class StatisticsInitNode : SetupBackNodeBase
    {
        public StatisticsInitNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string NodeSectionName
        {
            get { return "InitConditions"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // Passing true makes a missing container service throw instead of yielding null.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable initConditionsTable = dataTableContainer["msm_LTSInit"];
                return initConditionsTable.TableDisplayName;
            }
        }

    }
}
