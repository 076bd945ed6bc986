// Stand-in for the Composite UI Application Block (CAB), Microsoft.Practices.CompositeUI.Utility and
// Microsoft.Practices.ObjectBuilder: event data and the build attributes. Only what the module calls.
using System;

namespace Microsoft.Practices.CompositeUI.Utility
{
    public class DataEventArgs<TData> : EventArgs
    {
        public DataEventArgs(TData data)
        {
            Data = data;
        }

        public TData Data { get; private set; }
    }
}

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>
    /// Marks a property that receives a new object built into the same work item.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CreateNewAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the constructor used to build an object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }
}
