/*
 * Maps a setup page's view name to a WinForms view held in the CompositeUI WorkItem's SmartParts
 * collection. GetViewFromName returns the smart part already registered under that name, or else
 * calls CreateViewFromName. That method builds the matching view type, registers it under the same
 * name, docks it to fill its host and returns it. Because the name becomes the smart part ID, the
 * second request for a name gets the same instance back. WorkItem must be set before either method
 * is called.
 */
using System;
using System.Linq;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl;
using Microsoft.Practices.CompositeUI;

namespace LANNOLOR.Amelia.Navigator.Services
{
    public class SetupViewAccessor : ISetupViewAccessor
    {
        #region ISetupViewAccessor Members

        private WorkItem _workItem;
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }
        /// <summary>
        /// Only the four names in the switch are known; any other name returns null and registers
        /// nothing.
        /// </summary>
        public object CreateViewFromName(string viewName)
        {
            object view = null;
            switch (viewName)
            {
                case "GeneralSettingModulesView":
                    // AddNew both creates the view and adds it to the WorkItem's SmartParts under
                    // the given ID; that ID is what GetViewFromName checks on later calls.
                    GeneralSettingsView genSettinView = _workItem.SmartParts.AddNew<GeneralSettingsView>("GeneralSettingModulesView");
                    genSettinView.Dock = System.Windows.Forms.DockStyle.Fill;
                    view = genSettinView;
                    break;
                case "CoordinateSystemSettingView":
                    CoordinateSystemSettingView csSettingView = _workItem.SmartParts.AddNew<CoordinateSystemSettingView>("CoordinateSystemSettingView");
                    csSettingView.Dock = System.Windows.Forms.DockStyle.Fill;
                    view = csSettingView;
                    break;

                case "DescriptionSettingView":
                    DescriptionUISettingView descriptionSelect = _workItem.SmartParts.AddNew<DescriptionUISettingView>("DescriptionSettingView");
                    descriptionSelect.Dock = System.Windows.Forms.DockStyle.Fill;
                    view = descriptionSelect;
                    break;
                case "DemSelectSettingView":
                    // This case registers a second DescriptionUISettingView instance under its own
                    // ID, separate from the "DescriptionSettingView" one.
                    DescriptionUISettingView demSelect = _workItem.SmartParts.AddNew<DescriptionUISettingView>("DemSelectSettingView");
                    demSelect.Dock = System.Windows.Forms.DockStyle.Fill;
                    view = demSelect;
                    break;
            }
            return view;
        }

        public object GetViewFromName(string viewName)
        {
            object view = null;
            // A null name returns null before SmartParts.Contains is reached.
            if(viewName == null)
            {
                return view;
            }
            // Reuses the registered instance when one exists; otherwise creates it, which may
            // still give null for an unknown name.
            view = WorkItem.SmartParts.Contains(viewName) ? WorkItem.SmartParts[viewName] : CreateViewFromName(viewName);
            return view;

        }

        #endregion
    }
}
