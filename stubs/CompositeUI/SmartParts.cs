// Stand-in for the Composite UI Application Block (CAB), Microsoft.Practices.CompositeUI.SmartParts and .WinForms:
// smart parts, their descriptions and the workspaces that show them. Only what the module and its host call.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    /// <summary>
    /// Marks a view that workspaces show.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SmartPartAttribute : Attribute
    {
    }

    /// <summary>
    /// How a workspace presents a smart part.
    /// </summary>
    public interface ISmartPartInfo
    {
        string Title { get; set; }

        string Description { get; set; }
    }

    public class SmartPartInfo : ISmartPartInfo
    {
        public string Title { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// A smart part that describes itself to the workspace that shows it.
    /// </summary>
    public interface ISmartPartInfoProvider
    {
        ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType);
    }

    /// <summary>
    /// An area of the shell that shows smart parts.
    /// </summary>
    public interface IWorkspace
    {
        ReadOnlyCollection<object> SmartParts { get; }

        void Show(object smartPart);

        void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo);

        void Close(object smartPart);
    }
}

namespace Microsoft.Practices.CompositeUI.WinForms
{
    public enum TabPosition
    {
        Beginning,
        End
    }

    /// <summary>
    /// How a tab workspace presents a smart part.
    /// </summary>
    public class TabSmartPartInfo : SmartParts.SmartPartInfo
    {
        public TabSmartPartInfo()
        {
            Position = TabPosition.End;
        }

        public bool ActivateTab { get; set; }

        public TabPosition Position { get; set; }
    }
}
