// Stand-in for the Composite UI Application Block (CAB), Microsoft.Practices.CompositeUI.EventBroker:
// event topics by name, publications and subscriptions declared with attributes. Only what the module calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    public enum PublicationScope
    {
        /// <summary>Every subscriber, in any work item.</summary>
        Global,

        /// <summary>The subscribers of the publisher's work item only.</summary>
        WorkItem
    }

    public enum ThreadOption
    {
        /// <summary>The handler runs on the thread that made the subscriber (the user interface thread).</summary>
        UserInterface
    }

    /// <summary>
    /// Marks an event whose raising fires the topic.
    /// </summary>
    [AttributeUsage(AttributeTargets.Event, AllowMultiple = true)]
    public sealed class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic, PublicationScope scope)
        {
            Topic = topic;
            Scope = scope;
        }

        public string Topic { get; private set; }

        public PublicationScope Scope { get; private set; }
    }

    /// <summary>
    /// Marks a method that handles the topic.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic, ThreadOption thread)
        {
            Topic = topic;
            Thread = thread;
        }

        public string Topic { get; private set; }

        public ThreadOption Thread { get; private set; }
    }

    /// <summary>
    /// The exceptions thrown by the subscribers of a topic while it was fired.
    /// </summary>
    public class EventTopicException : Exception
    {
        public EventTopicException(EventTopic topic, IList<Exception> exceptions)
            : base("Subscribers of " + topic.Name + " failed: " + exceptions[0].Message, exceptions[0])
        {
            Exceptions = new ReadOnlyCollection<Exception>(exceptions);
        }

        public ReadOnlyCollection<Exception> Exceptions { get; private set; }
    }

    /// <summary>
    /// The topics of a work item tree, one per name, made when first asked for.
    /// </summary>
    public class EventTopicCollection
    {
        private readonly WorkItem _owner;

        internal EventTopicCollection(WorkItem owner)
        {
            _owner = owner;
        }

        public EventTopic this[string topicName]
        {
            get
            {
                Dictionary<string, EventTopic> topics = _owner.RootWorkItem.Topics;
                EventTopic topic;
                if (!topics.TryGetValue(topicName, out topic))
                {
                    topics[topicName] = topic = new EventTopic(topicName);
                }
                return topic;
            }
        }
    }

    public class EventTopic
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        internal EventTopic(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Calls the subscribers the scope reaches; their exceptions are thrown together afterwards.
        /// </summary>
        public void Fire(object sender, EventArgs e, WorkItem workItem, PublicationScope scope)
        {
            var errors = new List<Exception>();
            foreach (Subscription subscription in _subscriptions.ToList())
            {
                if (scope == PublicationScope.Global || subscription.WorkItem == workItem)
                {
                    Exception error = subscription.Invoke(sender, e);
                    if (error != null)
                    {
                        errors.Add(error);
                    }
                }
            }
            if (errors.Count > 0)
            {
                throw new EventTopicException(this, errors);
            }
        }

        internal void AddSubscription(object subscriber, MethodInfo handler, WorkItem workItem)
        {
            _subscriptions.Add(new Subscription(subscriber, handler, workItem, SynchronizationContext.Current));
        }

        internal void RemoveSubscriptions(object subscriber)
        {
            _subscriptions.RemoveAll(s => s.Subscriber == subscriber);
        }

        /// <summary>
        /// A handler for an event of the given type that fires this topic.
        /// </summary>
        internal Delegate CreatePublisher(Type eventHandlerType, WorkItem workItem, PublicationScope scope)
        {
            Type argsType = eventHandlerType.GetMethod("Invoke").GetParameters()[1].ParameterType;
            object publisher = Activator.CreateInstance(typeof(Publisher<>).MakeGenericType(argsType), this, workItem, scope);
            return Delegate.CreateDelegate(eventHandlerType, publisher, "Publish");
        }

        private class Publisher<TArgs>
        {
            private readonly EventTopic _topic;
            private readonly WorkItem _workItem;
            private readonly PublicationScope _scope;

            public Publisher(EventTopic topic, WorkItem workItem, PublicationScope scope)
            {
                _topic = topic;
                _workItem = workItem;
                _scope = scope;
            }

            public void Publish(object sender, TArgs e)
            {
                _topic.Fire(sender, (EventArgs)(object)e, _workItem, _scope);
            }
        }

        private class Subscription
        {
            private readonly MethodInfo _handler;
            private readonly SynchronizationContext _context;

            public Subscription(object subscriber, MethodInfo handler, WorkItem workItem, SynchronizationContext context)
            {
                Subscriber = subscriber;
                _handler = handler;
                WorkItem = workItem;
                _context = context;
            }

            public object Subscriber { get; private set; }

            public WorkItem WorkItem { get; private set; }

            public Exception Invoke(object sender, EventArgs e)
            {
                Exception error = null;
                SendOrPostCallback call = state =>
                {
                    try
                    {
                        _handler.Invoke(Subscriber, new object[] { sender, e });
                    }
                    catch (TargetInvocationException ex)
                    {
                        error = ex.InnerException;
                    }
                    catch (ArgumentException ex)
                    {
                        error = ex;
                    }
                };
                if (_context != null && _context != SynchronizationContext.Current)
                {
                    _context.Send(call, null);
                }
                else
                {
                    call(null);
                }
                return error;
            }
        }
    }
}
