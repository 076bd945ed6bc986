using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Measurement stations node. It reads its title from the "m_Station" table, the same table
    /// StationNode edits, but declares no view or tables of its own.
    /// </summary>
    public class MeasureStationNode : SetupBackNodeBase
    {
        #region Construct
        public MeasureStationNode(IBackNode parentNode)
            : base(parentNode)
        {
        }
        #endregion

        #region Messages
        #endregion

        #region Abstract class methods
        /// <summary>
        /// Gets the name of the node section.
        /// </summary>
        /// <value>
        /// The name of the node section.
        /// </value>
        public override string NodeSectionName
        {
            get { return "MeasurementStations"; }
        }
        /// <summary>
        /// Gets the title of the tree node.
        /// </summary>
        /// <value>
        /// The title of the tree node.
        /// </value>
        public override string TreeNodeTitle
        {
            get
            {
                // Title is read from the table's display name on every access. The lookup throws
                // if the data container service is missing.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable stationsTable = dataTableContainer["m_Station"];
                return stationsTable.TableDisplayName;
            }
        }
        #endregion
    }
}
