// Stand-in for the other modules that receive the navigator's topics: it records each topic for the shell's status bar.
using System;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Shell
{
    public class TopicListener
    {
        private readonly Action<string, object> _heard;

        public TopicListener(Action<string, object> heard)
        {
            _heard = heard;
        }

        [EventSubscription("topic://MouseModule/CsEditorViewsActive", ThreadOption.UserInterface)]
        public void OnCsEditorViewsActive(object sender, EventArgs e)
        {
            _heard("topic://MouseModule/CsEditorViewsActive", e);
        }

        [EventSubscription("topic://Shell/ProjectWorkspacesFloatWindow", ThreadOption.UserInterface)]
        public void OnProjectWorkspacesFloatWindow(object sender, EventArgs e)
        {
            _heard("topic://Shell/ProjectWorkspacesFloatWindow", e);
        }

        [EventSubscription("topic://SimulationModule/SimulationViewsActive", ThreadOption.UserInterface)]
        public void OnSimulationViewsActive(object sender, EventArgs e)
        {
            _heard("topic://SimulationModule/SimulationViewsActive", e);
        }

        [EventSubscription("Flooding2DViewActive", ThreadOption.UserInterface)]
        public void OnFlooding2DViewActive(object sender, EventArgs e)
        {
            _heard("Flooding2DViewActive", e);
        }

        [EventSubscription("topic://WDEditors/WdEditorViewsActive", ThreadOption.UserInterface)]
        public void OnWdEditorViewsActive(object sender, EventArgs e)
        {
            _heard("topic://WDEditors/WdEditorViewsActive", e);
        }

        [EventSubscription("topic://Symbology/GeoPropertiesModified", ThreadOption.UserInterface)]
        public void OnGeoPropertiesModified(object sender, EventArgs e)
        {
            _heard("topic://Symbology/GeoPropertiesModified", e);
        }

        [EventSubscription("topic://Symbology/SelectSymbologyTreeNode", ThreadOption.UserInterface)]
        public void OnSelectSymbologyTreeNode(object sender, EventArgs e)
        {
            _heard("topic://Symbology/SelectSymbologyTreeNode", e);
        }

        [EventSubscription("StatusUpdate", ThreadOption.UserInterface)]
        public void OnStatusUpdate(object sender, EventArgs e)
        {
            _heard("StatusUpdate", e);
        }

        [EventSubscription("topic://EventBrokerNode/SetupBackNodePropertyChanged", ThreadOption.UserInterface)]
        public void OnSetupBackNodePropertyChanged(object sender, EventArgs e)
        {
            _heard("topic://EventBrokerNode/SetupBackNodePropertyChanged", e);
        }

        [EventSubscription("topic://EventBrokerNode/SimulationModulesNodePropertyChanged", ThreadOption.UserInterface)]
        public void OnSimulationModulesNodePropertyChanged(object sender, EventArgs e)
        {
            _heard("topic://EventBrokerNode/SimulationModulesNodePropertyChanged", e);
        }

        [EventSubscription("topic://EventBrokerNode/RootNodePropertyChanged", ThreadOption.UserInterface)]
        public void OnRootNodePropertyChanged(object sender, EventArgs e)
        {
            _heard("topic://EventBrokerNode/RootNodePropertyChanged", e);
        }
    }
}
