// Stand-in for the shell's CAB workspaces: tab workspaces (the left panel and the editor area) and the single-editor area.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;

namespace Shell
{
    /// <summary>
    /// Shows each smart part (a control) on a tab of its own, titled from the smart part's info.
    /// With tab infos (the left panel) a part is placed at the beginning or the end and selected only when its info asks;
    /// otherwise (the editor area) a part is appended and always selected. Pages added by hand are not smart parts.
    /// </summary>
    public class TabWorkspace : TabControl, IWorkspace
    {
        private readonly bool _useTabInfo;
        private readonly List<KeyValuePair<object, TabPage>> _pages = new List<KeyValuePair<object, TabPage>>();

        public TabWorkspace(bool useTabInfo)
        {
            _useTabInfo = useTabInfo;
        }

        public ReadOnlyCollection<object> SmartParts
        {
            get { return _pages.Select(pair => pair.Key).ToList().AsReadOnly(); }
        }

        public void Show(object smartPart)
        {
            TabPage page = PageOf(smartPart);
            ISmartPartInfo info = InfoOf(smartPart);
            if (page == null)
            {
                var control = (Control)smartPart;
                page = new TabPage();
                control.Dock = DockStyle.Fill;
                page.Controls.Add(control);
                _pages.Add(new KeyValuePair<object, TabPage>(smartPart, page));
                var tabInfo = info as TabSmartPartInfo;
                if (tabInfo != null && tabInfo.Position == TabPosition.Beginning)
                {
                    TabPages.Insert(0, page);
                }
                else
                {
                    TabPages.Add(page);
                }
            }
            Apply(page, smartPart, info, true);
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            TabPage page = PageOf(smartPart);
            if (page != null)
            {
                Apply(page, smartPart, smartPartInfo, false);
            }
        }

        public void Close(object smartPart)
        {
            TabPage page = PageOf(smartPart);
            // A smart part that was never shown is ignored here, unlike CAB's workspaces, which
            // throw when asked to close one.
            if (page == null)
            {
                return;
            }
            _pages.RemoveAll(pair => pair.Key == smartPart);
            page.Controls.Remove((Control)smartPart);
            TabPages.Remove(page);
            page.Dispose();
        }

        /// <summary>
        /// The smart part on the selected tab, or null.
        /// </summary>
        public object ActiveSmartPart
        {
            get { return _pages.Where(pair => pair.Value == SelectedTab).Select(pair => pair.Key).FirstOrDefault(); }
        }

        /// <summary>
        /// The title of the smart part's tab, or null.
        /// </summary>
        public string TitleOf(object smartPart)
        {
            TabPage page = PageOf(smartPart);
            return page == null ? null : page.Text;
        }

        private void Apply(TabPage page, object smartPart, ISmartPartInfo info, bool showing)
        {
            if (info != null && !string.IsNullOrEmpty(info.Title))
            {
                page.Text = info.Title;
            }
            else if (string.IsNullOrEmpty(page.Text))
            {
                page.Text = ((Control)smartPart).Name;
            }
            page.ToolTipText = info == null ? null : info.Description;
            var tabInfo = info as TabSmartPartInfo;
            if (tabInfo != null ? tabInfo.ActivateTab : (showing && !_useTabInfo))
            {
                SelectedTab = page;
            }
        }

        private ISmartPartInfo InfoOf(object smartPart)
        {
            var provider = smartPart as ISmartPartInfoProvider;
            return provider == null ? null : provider.GetSmartPartInfo(_useTabInfo ? typeof(TabSmartPartInfo) : typeof(SmartPartInfo));
        }

        private TabPage PageOf(object smartPart)
        {
            return _pages.Where(pair => pair.Key == smartPart).Select(pair => pair.Value).FirstOrDefault();
        }
    }

    /// <summary>
    /// Shows one smart part at a time: showing another replaces it.
    /// </summary>
    public class SingleEditorWorkspace : Panel, IWorkspace
    {
        private Control _current;

        public SingleEditorWorkspace()
        {
            Name = "SingleEditorsWorkspace";
        }

        public ReadOnlyCollection<object> SmartParts
        {
            get { return (_current == null ? new object[0] : new object[] { _current }).ToList().AsReadOnly(); }
        }

        public void Show(object smartPart)
        {
            var control = (Control)smartPart;
            if (control == _current)
            {
                return;
            }
            if (_current != null)
            {
                Controls.Remove(_current);
            }
            _current = control;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
        }

        public void Close(object smartPart)
        {
            if (smartPart != null && smartPart == _current)
            {
                Controls.Remove(_current);
                _current = null;
            }
        }
    }
}
