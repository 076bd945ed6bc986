using System;
using Microsoft.Practices.CompositeUI;

namespace LANNOLOR.Amelia.Infrastructure.Interface
{
    /// <summary>
    /// Controls the work item of a module.
    /// </summary>
    public class WorkItemController
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public virtual void Run()
        {
        }
    }

    /// <summary>
    /// A work item that makes its controller when it is built.
    /// </summary>
    public class ControlledWorkItem<TController> : WorkItem where TController : WorkItemController
    {
        public TController Controller { get; private set; }

        protected override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            Controller = Items.AddNew<TController>();
        }
    }

    /// <summary>
    /// The presenter of a view, built into the view's work item.
    /// </summary>
    public abstract class Presenter<TView> : IDisposable
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public TView View { get; set; }

        public virtual void OnViewReady()
        {
        }

        public virtual void OnCloseView()
        {
        }

        /// <summary>
        /// Closes the view in the workspaces that show it and removes it from the work item.
        /// </summary>
        protected void CloseView()
        {
            for (WorkItem workItem = WorkItem; workItem != null; workItem = workItem.Parent)
            {
                foreach (var workspace in workItem.Workspaces)
                {
                    if (workspace.Value.SmartParts.Contains(View))
                    {
                        workspace.Value.Close(View);
                    }
                }
            }
            WorkItem.SmartParts.Remove(View);
        }

        public void Dispose()
        {
            if (WorkItem != null)
            {
                WorkItem.Items.Remove(this);
            }
        }
    }
}
