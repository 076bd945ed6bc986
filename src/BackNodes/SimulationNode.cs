/*
 * A setup tree node with a fixed title. Its only other member is a PropertyChanged event,
 * redeclared so the CompositeUI event broker publishes it globally on the simulation node topic.
 */
using System;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class SimulationNode : SetupBackNodeBase
    {
        #region Construct
        public SimulationNode(IBackNode parentNode) : base(parentNode)
        {
        }
        #endregion
        #region Fields
        #endregion
        #region Messages
        /// <summary>
        /// Occurs when a property of the node changes.
        /// </summary>
        [EventPublication("topic://EventBrokerNode/SimulationNodePropertyChanged", PublicationScope.Global)]
        public override event EventHandler<BackNodeDataChangedEventArg> PropertyChanged;

        #endregion
        #region Properties
        #endregion

        /// <summary>
        /// The title is a literal string here, not one of the NodeViewAndSectionName constants.
        /// </summary>
        public override string TreeNodeTitle
        {
            get { return "Simulation specification"; }
        }
    }
}
