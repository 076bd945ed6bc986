using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using LANNOLOR.Amelia.Infrastructure.Interface;


namespace LANNOLOR.Amelia.Navigator
{
    public class Module : ModuleInit
    {
        WorkItem _rootWorkItem;

        /// <summary>
        /// ObjectBuilder calls this constructor and injects the root WorkItem as a service.
        /// </summary>
        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }


        public override void Load()
        {
            base.Load();
            // We've used ControlledWorkItem to create a module controller.  This is not technically
            // required, but it's a nice and easy way to centralize the module and hook it into the 
            // rest of the shell.
            ControlledWorkItem<ModuleController> controllerWorkItem;
            // AddNew builds the child work item under the root, so the controller is built with
            // its dependencies before Run.
            controllerWorkItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            controllerWorkItem.Controller.Run();
        }
    }
}
