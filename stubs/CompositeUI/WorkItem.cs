// Stand-in for the Composite UI Application Block (CAB), Microsoft.Practices.CompositeUI:
// work items with their services, items, smart parts, child work items, workspaces and event topics,
// and the building of objects into a work item. Only what the module and its host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Marks a property or constructor parameter that receives a service of the work item.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class ServiceDependencyAttribute : Attribute
    {
    }

    /// <summary>
    /// A module the shell loads.
    /// </summary>
    public abstract class ModuleInit
    {
        public virtual void Load()
        {
        }
    }

    /// <summary>
    /// A container of the objects, services and workspaces that work on one use case.
    /// </summary>
    public class WorkItem
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();
        private readonly Dictionary<object, List<Action>> _tearDowns = new Dictionary<object, List<Action>>();
        internal readonly Dictionary<string, EventTopic> Topics = new Dictionary<string, EventTopic>();

        public WorkItem()
        {
            Services = new ServiceCollection(this);
            Items = new ManagedObjectCollection<object>(this, _items, null, null);
            SmartParts = new ManagedObjectCollection<object>(this, _items, item => item is Control, null);
            WorkItems = new ManagedObjectCollection<WorkItem>(this, new Dictionary<string, object>(), null, null);
            Workspaces = new ManagedObjectCollection<IWorkspace>(this, new Dictionary<string, object>(), null, workItem => workItem.Workspaces);
            EventTopics = new EventTopicCollection(this);
        }

        public WorkItem Parent { get; internal set; }

        public WorkItem RootWorkItem
        {
            get { return Parent == null ? this : Parent.RootWorkItem; }
        }

        public ServiceCollection Services { get; private set; }

        public ManagedObjectCollection<object> Items { get; private set; }

        public ManagedObjectCollection<object> SmartParts { get; private set; }

        public ManagedObjectCollection<WorkItem> WorkItems { get; private set; }

        public ManagedObjectCollection<IWorkspace> Workspaces { get; private set; }

        public EventTopicCollection EventTopics { get; private set; }

        /// <summary>
        /// Called once the work item is built into its parent.
        /// </summary>
        protected virtual void OnBuiltUp(string id)
        {
        }

        internal void BuiltUp(string id)
        {
            OnBuiltUp(id);
        }

        /// <summary>
        /// Creates an object through its injection constructor, or its parameterless one.
        /// </summary>
        internal object Create(Type type)
        {
            ConstructorInfo constructor = type.GetConstructors().FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
                ?? type.GetConstructor(Type.EmptyTypes);
            if (constructor == null)
            {
                throw new InvalidOperationException("No constructor to build " + type.FullName);
            }
            // Each constructor parameter is resolved as a required service here, even one marked
            // CreateNew, for which CAB builds a new object instead.
            object[] arguments = constructor.GetParameters().Select(p => Services.Get(p.ParameterType, true)).ToArray();
            return constructor.Invoke(arguments);
        }

        /// <summary>
        /// Injects services and new objects into an object, subscribes its event handlers and publishes its events.
        /// </summary>
        internal void BuildUp(object item)
        {
            var tearDowns = new List<Action>();
            _tearDowns[item] = tearDowns;
            Type type = item.GetType();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite))
            {
                if (property.IsDefined(typeof(ServiceDependencyAttribute), true))
                {
                    property.SetValue(item, Services.Get(property.PropertyType, true), null);
                }
                else if (property.IsDefined(typeof(CreateNewAttribute), true))
                {
                    object created = Create(property.PropertyType);
                    Items.Add(created);
                    property.SetValue(item, created, null);
                }
            }
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                foreach (EventSubscriptionAttribute subscription in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                {
                    EventTopic topic = EventTopics[subscription.Topic];
                    topic.AddSubscription(item, method, this);
                    tearDowns.Add(() => topic.RemoveSubscriptions(item));
                }
            }
            foreach (EventInfo eventInfo in type.GetEvents(BindingFlags.Public | BindingFlags.Instance))
            {
                foreach (EventPublicationAttribute publication in Attribute.GetCustomAttributes(eventInfo, typeof(EventPublicationAttribute), true))
                {
                    Delegate handler = EventTopics[publication.Topic].CreatePublisher(eventInfo.EventHandlerType, this, publication.Scope);
                    eventInfo.AddEventHandler(item, handler);
                    tearDowns.Add(() => eventInfo.RemoveEventHandler(item, handler));
                }
            }
        }

        internal void TearDown(object item)
        {
            List<Action> tearDowns;
            if (_tearDowns.TryGetValue(item, out tearDowns))
            {
                _tearDowns.Remove(item);
                tearDowns.ForEach(tearDown => tearDown());
            }
        }
    }
}

namespace Microsoft.Practices.CompositeUI.Collections
{
    /// <summary>
    /// The services of a work item; a service not held here is looked for in the parent work items.
    /// </summary>
    public class ServiceCollection
    {
        private readonly WorkItem _owner;
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        internal ServiceCollection(WorkItem owner)
        {
            _owner = owner;
        }

        public void Add<TService>(TService service)
        {
            _owner.BuildUp(service);
            // A second service registered under the same type silently replaces the first in this
            // stub, whereas CAB rejects a duplicate service type with an ArgumentException.
            _services[typeof(TService)] = service;
        }

        public TService AddNew<TService, TRegisterAs>() where TService : TRegisterAs
        {
            var service = (TService)_owner.Create(typeof(TService));
            _owner.BuildUp(service);
            _services[typeof(TRegisterAs)] = service;
            return service;
        }

        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService), false);
        }

        public TService Get<TService>(bool ensureExists)
        {
            return (TService)Get(typeof(TService), ensureExists);
        }

        public object Get(Type serviceType, bool ensureExists)
        {
            for (WorkItem workItem = _owner; workItem != null; workItem = workItem.Parent)
            {
                object service;
                if (workItem.Services._services.TryGetValue(serviceType, out service))
                {
                    return service;
                }
                if (serviceType.IsInstanceOfType(workItem))
                {
                    return workItem;
                }
            }
            if (ensureExists)
            {
                // A missing required service raises InvalidOperationException in this stub, unlike
                // CAB, which throws its own ServiceMissingException.
                throw new InvalidOperationException("Service missing: " + serviceType.FullName);
            }
            return null;
        }
    }

    /// <summary>
    /// Objects of a work item by id. Adding an object builds it into the work item.
    /// </summary>
    public class ManagedObjectCollection<TItem> : IEnumerable<KeyValuePair<string, TItem>> where TItem : class
    {
        private readonly WorkItem _owner;
        private readonly Dictionary<string, object> _items;
        private readonly Func<object, bool> _filter;
        private readonly Func<WorkItem, ManagedObjectCollection<TItem>> _inParent;

        internal ManagedObjectCollection(WorkItem owner, Dictionary<string, object> items, Func<object, bool> filter,
            Func<WorkItem, ManagedObjectCollection<TItem>> inParent)
        {
            _owner = owner;
            _items = items;
            _filter = filter;
            _inParent = inParent;
        }

        /// <summary>
        /// The object with the id, or null. Workspaces are also looked for in the parent work items.
        /// </summary>
        public TItem this[string id]
        {
            get
            {
                object item;
                if (_items.TryGetValue(id, out item) && Accepts(item))
                {
                    return (TItem)item;
                }
                if (_inParent != null && _owner.Parent != null)
                {
                    return _inParent(_owner.Parent)[id];
                }
                return null;
            }
        }

        public bool Contains(string id)
        {
            return this[id] != null;
        }

        public void Add(TItem item)
        {
            Add(item, Guid.NewGuid().ToString());
        }

        public void Add(TItem item, string id)
        {
            if (_items.ContainsValue(item))
            {
                return;
            }
            _items[id] = item;
            var workItem = item as WorkItem;
            if (workItem != null)
            {
                workItem.Parent = _owner;
                workItem.BuildUp(workItem);
                workItem.BuiltUp(id);
            }
            else if (!(item is IWorkspace))
            {
                _owner.BuildUp(item);
            }
        }

        public TTypeToBuild AddNew<TTypeToBuild>() where TTypeToBuild : TItem
        {
            return AddNew<TTypeToBuild>(Guid.NewGuid().ToString());
        }

        public TTypeToBuild AddNew<TTypeToBuild>(string id) where TTypeToBuild : TItem
        {
            var item = (TTypeToBuild)_owner.Create(typeof(TTypeToBuild));
            Add(item, id);
            return item;
        }

        public void Remove(TItem item)
        {
            foreach (string id in _items.Where(pair => pair.Value == item).Select(pair => pair.Key).ToList())
            {
                _items.Remove(id);
                _owner.TearDown(item);
            }
        }

        public IEnumerator<KeyValuePair<string, TItem>> GetEnumerator()
        {
            return _items.Where(pair => Accepts(pair.Value))
                .Select(pair => new KeyValuePair<string, TItem>(pair.Key, (TItem)pair.Value))
                .ToList().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private bool Accepts(object item)
        {
            return item is TItem && (_filter == null || _filter(item));
        }
    }
}
