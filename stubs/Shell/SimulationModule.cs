// Stand-in for the simulation module: answers the navigator's request to validate the setup for the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.SimulationModule.Interface;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Shell
{
    public class SimulationModule
    {
        private readonly DataTableContainer _tables;

        public SimulationModule(DataTableContainer tables)
        {
            _tables = tables;
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        /// <summary>
        /// The items of the last validation.
        /// </summary>
        public List<IValidationItem> LastItems { get; private set; }

        /// <summary>
        /// Validates the active scenario's rows. The answer goes through the user interface's message loop, so that the
        /// navigator's wait form shows first; without a message loop (tests) it is fired at once.
        /// </summary>
        [EventSubscription("topic://SimulationModule/RunValidation", ThreadOption.UserInterface)]
        public void OnRunValidation(object sender, EventArgs e)
        {
            Scenario active = _tables.ScenarioManager.ActiveScenario;
            List<IValidationItem> items = active == null
                ? new List<IValidationItem>()
                : SetupChecker.Check(active.Rows).OrderBy(p => p.Type).Cast<IValidationItem>().ToList();
            SynchronizationContext context = SynchronizationContext.Current;
            if (Application.MessageLoop && context != null)
            {
                context.Post(state => Answer(items), null);
            }
            else
            {
                Answer(items);
            }
        }

        private void Answer(List<IValidationItem> items)
        {
            LastItems = items;
            WorkItem.EventTopics["topic://SimulationModule/ShowEngineValidation"].Fire(this, new EventArgs<List<IValidationItem>>(items), WorkItem, PublicationScope.Global);
        }
    }
}
