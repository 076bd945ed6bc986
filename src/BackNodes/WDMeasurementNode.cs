/*
 * Two setup-tree nodes: WDMeasurementNode reads its title from the data table container on each
 * access, while WDMeasurementStationsNode uses a fixed title constant.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class WDMeasurementNode : SetupBackNodeBase
    {
        public WDMeasurementNode(IBackNode parentNode)
            : base(parentNode)
        {

        }

        public override string TreeNodeTitle
        {
            get
            {
                // Looked up on every read, so the title follows the current display name of the
                // m_Measurement table; the WorkItem must provide IDataTableContainer, and that
                // table must exist.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var table = dataTableContainer["m_Measurement"];
                return table.TableDisplayName;
            }
        }
    }

    public class WDMeasurementStationsNode : SetupBackNodeBase
    {
        public WDMeasurementStationsNode(IBackNode parentNode)
            : base(parentNode)
        {

        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.WDMeasStationsNodeTitle; }
        }
    }
}
