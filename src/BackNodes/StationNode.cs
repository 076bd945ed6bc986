using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Station editor node, internal to this assembly. It edits the "m_Station" table, the same
    /// table whose display name MeasureStationNode uses as its title.
    /// </summary>
    class StationNode : SetupDBBackNodeBase
    {
        #region Construct
        public StationNode(IBackNode parentNode)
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
            get { return "Stations"; }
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
                // Title follows the display name of the same table listed in RelativeDBTables. The
                // lookup throws if the service is missing.
                IDataTableContainer dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                IMUTable stationsTable = dataTableContainer["m_Station"];
                return stationsTable.TableDisplayName;
            }
        }

        /// <summary>
        /// Gets the name of the tree node click event.
        /// </summary>
        /// <value>
        /// The name of the tree node click event.
        /// </value>
        public override string TreeNodeClickEventName
        {
            get
            {
                return "topic://MouseModule/CsEditorViewsActive";
            }
        }

        /// <summary>
        /// Gets the name of the view that the back node will trigger an event to Activate in child view.
        /// </summary>
        /// <value>
        /// The name of the activate view.
        /// </value>
        public override string ActivateViewName
        {
            get { return "StationEditorView"; }
        }

        /// <summary>
        /// Gets the relative database tables.
        /// </summary>
        /// <value>
        /// The relative database tables.
        /// </value>
        public override List<string> RelativeDBTables
        {
            // A new list is built on each read.
            get { return new List<string> { "m_Station" }; }
        }
        #endregion
    }
}
