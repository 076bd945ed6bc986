/*
 * A setup tree node for the simulation modules, with a fixed title, section key and view name. Its
 * property-change event is published globally through the CompositeUI event broker. It keeps three
 * plain settings, and validation passes only when ModulesNumber equals 5, which the default of 2
 * does not meet. It reports no nodes whose visibility depends on it.
 */
using System;
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class SimulationModulesNode : SetupBackNodeBase
    {
        #region Construct
        public SimulationModulesNode(IBackNode parentNode) : base(parentNode)
        {
        }
        #endregion
        #region Fields
        /// <summary>
        /// Defaults are 2 modules, type 3 and shown. None of the three setters raise
        /// PropertyChanged, so changing these values broadcasts nothing.
        /// </summary>
        private int _modulesNumber=2;
        private int _moudlesType=3;
        private bool _show=true;
        #endregion
        #region Messages
        /// <summary>
        /// Occurs when a property of the node changes.
        /// </summary>
        [EventPublication("topic://EventBrokerNode/SimulationModulesNodePropertyChanged", PublicationScope.Global)]
        public override event EventHandler<BackNodeDataChangedEventArg> PropertyChanged;

        #endregion
        #region Properties

        public int ModulesNumber
        {
            get { return _modulesNumber; }
            set
            {
                // Assigns only when the value differs; setting the same value again does nothing.
                if (_modulesNumber != value)
                {
                    _modulesNumber = value;
                }
            }
        }

        public int ModulesType
        {
            get { return _moudlesType; }
            set
            {
                if (_moudlesType != value)
                {
                    _moudlesType = value;
                }
            }
        }

        public bool Show
        {
            get { return _show; }
            set
            {
                if (_show != value)
                {
                    _show = value;
                   
                }
            }
        }
        #endregion
        public override string ActivateViewName
        {
            get
            {
                return "SimulationModules";
            }

        }

        public override string TreeNodeTitle
        {
            get
            {
                return "Modules";
            }
        }

        /// <summary>
        /// Clicking publishes on the simulation module's topic rather than the shared editor topic
        /// used by the database table nodes.
        /// </summary>
        public override string TreeNodeClickEventName
        {
            get
            {
                return "topic://SimulationModule/SimulationViewsActive";
            }
        }

        public override string NodeSectionName
        {
            get
            {
                return "Modules";
            }
        }
        /// <summary>
        /// Valid exactly when ModulesNumber is 5. With the default of 2, or after setting it to 4
        /// or 6, the node reports invalid.
        /// </summary>
        protected override bool CheckNodeValidationRegular()
        {
            if (ModulesNumber==5)
            {
                return true;
            }
            else
            {
                return false;
            }
           
           
        }
        /// <summary>
        /// Builds a new empty list on each call, so no other node's visibility is tied to this one.
        /// </summary>
        protected override List<IBackNode> GetVisibilityRelativeNodes()
        {
            List<IBackNode> visibilityRelatedNodes = new List<IBackNode>();
            return visibilityRelatedNodes;
        }
    }
}
