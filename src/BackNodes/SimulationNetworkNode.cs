/*
 * A setup tree node for the simulation network whose title comes from a shared constant. Its
 * property changes are published on the M1D node topic, scoped to the work item, and validation
 * always passes.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class SimulationNetworkNode : SetupBackNodeBase
    {
        public SimulationNetworkNode(IBackNode parentNode)
            : base(parentNode)
        {
        }

        public override string TreeNodeTitle
        {
            get { return NodeViewAndSectionName.SimulationNetworkNodeTitle; }
        }
        /// <summary>
        /// WorkItem scope limits delivery to subscribers within the same work item, unlike the
        /// globally scoped topics on the simulation nodes.
        /// </summary>
        [EventPublication("topic://EventBrokerNode/M1DNodePropertyChanged", PublicationScope.WorkItem)]
        public override event System.EventHandler<BackNodeDataChangedEventArg> PropertyChanged;
        /// <summary>
        /// Raises the event only when a subscriber exists and a property name is given. The args
        /// carry the node's current project data, the property name and the new value.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName, object val)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                BackNodeDataChangedEventArg args = new BackNodeDataChangedEventArg(BackNodeProjectData, propertyName, val);
                PropertyChanged(this, args);
            }
        }
        protected override bool CheckNodeValidationRegular()
        {
            return true;
        }
    }
}
