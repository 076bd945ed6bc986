/*
 * Wires the navigator module into the shell. On Run it registers the setup data and view accessor
 * services, then creates the validation and setup tree views and shows the tree in the left tab
 * workspace. After that, event subscriptions drive it: the project root hook attaches a
 * SetupRootNode, tree clicks open the named editor in the MDI content workspace, the new-setup
 * topic shows a wizard dialog, and the layout topic saves or restores which node each open editor
 * shows. The setupViewAccessor field is set in AddServices and used by the click handler, so Run
 * must have finished before clicks arrive.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.BackNodes;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using LANNOLOR.Amelia.Navigator.Services;
using LANNOLOR.Amelia.Navigator.UserControls;
using LANNOLOR.Amelia.Navigator.Views.ValidationView;
using LANNOLOR.Amelia.ProjectLoaderPFS.Interface.Service;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Utility;

#endregion


namespace LANNOLOR.Amelia.Navigator
{
    public class ModuleController : WorkItemController
    {
        /// <summary>
        /// Stays null until AddServices runs; OnSetupTreeNodeClick uses it to turn view names into
        /// smart parts.
        /// </summary>
        SetupViewAccessor setupViewAccessor;
        /// <summary>
        /// Called when the module is loaded.
        /// </summary>
        public override void Run()
        {
            // AddServices comes first so the shared accessor field is assigned before views exist
            // and before any handler can use it.
            AddServices();
            ExtendMenu();
            ExtendToolStrip();
            AddViews();
        }
        /// <summary>
        /// Add any services that are specific to this module.
        /// </summary>
        void AddServices()
        {
            // Both services go on the root work item so they can be fetched through their
            // interfaces. The view accessor also gets this module's WorkItem, which holds the
            // smart parts added in AddViews.
            WorkItem.RootWorkItem.Services.AddNew<SetupDataAccessor, ISetupDataAccessor>();
            setupViewAccessor = WorkItem.RootWorkItem.Services.AddNew<SetupViewAccessor, ISetupViewAccessor>();
            setupViewAccessor.WorkItem = WorkItem;
            
        }
        /// <summary>
        /// Extend the menu here.
        /// </summary>
        void ExtendMenu()
        {
        }
        /// <summary>
        /// Extend the tool strip here.
        /// </summary>
        void ExtendToolStrip()
        {
        }
        /// <summary>
        /// Add the views specific to this module.
        /// </summary>
        void AddViews()
        {
            // Registering under the ViewNames keys lets the accessor and the layout code find
            // these views by name; the validation view is registered here but not shown.
            ValidationView view = WorkItem.SmartParts.AddNew<ValidationView>(ViewNames.ValidationView);
            view.Dock = DockStyle.Fill;
            SetupTreeView setupTreeView = WorkItem.SmartParts.AddNew<SetupTreeView>(ViewNames.SetupTreeView);
            // The tree is shown only when the shell provides a LeftTabWorkspace; otherwise it
            // stays registered but not displayed.
            IWorkspace leftWorkspace = WorkItem.Workspaces["LeftTabWorkspace"];
            if (leftWorkspace!=null)
            {
               leftWorkspace.Show(setupTreeView); 
            }
        }

        #region Event handles

        #region General Module Eventhandles

        [EventSubscription("HookModuleToProjectRoot", ThreadOption.UserInterface)]
        public void HookModuleToProjectRoot(object sender, HookModuleEventArgs arg)
        {
            // A fresh root with no parent is added under the project root, then registered as the
            // SimulationSetup module root for PFS documents.
            SetupRootNode setupRootNode = new SetupRootNode(null);
            arg.RootBackNode.AddSubNode(setupRootNode);
            
            // set Mike project model type by consumer
            arg.RootBackNode.AttachModuleRootNode(ProjectFileReaderEnum.MakePfsDocument, ModuleRootNodeModelType.SimulationSetup, setupRootNode);

        }

        [EventSubscription("topic://Navigator/GeneralModuleViewActive", ThreadOption.UserInterface)]
        public void OnSetupTreeNodeClick(object sender, DataEventArgs<List<string>> eventArgs)
        {
            try
            {
                // Data holds the view name first and the node id key second. For example,
                // ["ValidationView", key] opens the validation view and points its presenter at
                // that node.
                if (eventArgs.Data != null)
                {
                    string viewName = eventArgs.Data[0];
                    var smartPart = setupViewAccessor.GetViewFromName(viewName);
                    var projectFileService = WorkItem.Services.Get<IProjectFileOperations>();
                    var options = projectFileService.ProjectRootNodeData.GlobalOptions;
                    // In single-editor style, SingleEditorsWorkspace is itself shown inside the
                    // MDI workspace and hosts the editor. The editor's SmartPartInfo is then
                    // applied to that host window.
                    if (options.SingleEditorStyle)
                    {
                        var singleEditorWS = WorkItem.Workspaces["SingleEditorsWorkspace"];
                        WorkItem.Workspaces["ShellMdiContentWorkspace"].Show(singleEditorWS);
                        singleEditorWS.Show(smartPart);
                        var smartPartInfo = (smartPart as ISmartPartInfoProvider).GetSmartPartInfo(typeof(SmartPartInfo));
                        WorkItem.Workspaces["ShellMdiContentWorkspace"].ApplySmartPartInfo(
                            singleEditorWS, smartPartInfo);
                    }
                    else
                    {
                        WorkItem.Workspaces["ShellMdiContentWorkspace"].Show(smartPart);
                    }

                    // The node key is set only after the view is shown, and only for editors that
                    // implement IBackNodeEditor; other views never read the second item.
                    if (smartPart is IBackNodeEditor)
                    {
                        ((IBackNodeEditor) smartPart).SetPresenterNodeViewIdKey(eventArgs.Data[1]);
                    }
                }
            }
            catch (Exception e )
            {
                // Any exception in this path is shown to the user as its message and is not
                // rethrown.
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// new project form showing on the control level
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        [EventSubscription("topic://Navigator/NewSetupFormShowing", ThreadOption.UserInterface)]
        public void OnNewProjectFormShowing(object sender, NewProjectFormShowingEventArgs e)
        {
            // The wizard is disposed when the using block ends. Project data is copied into the
            // event args only on OK, and the publisher reads DialogResult back from the args.
            using (TabSetupWizard form = new TabSetupWizard(WorkItem))
            {
                form.SetProjectData(e.RootNode);
                e.DialogResult = form.ShowDialog();
                if (e.DialogResult == DialogResult.OK)
                {
                    e.ProjectDatas = form.GetProjectDatas();
                }
            }
        }

        /// <summary>
        /// A false payload saves the layout and a true payload restores it. Nothing happens when
        /// the project service or its layout manager is missing.
        /// </summary>
        [EventSubscription("topic://Shell/ProjectItemsLayoutRestoreOrSave", ThreadOption.UserInterface)]
        public void ProjectLayoutHandle(object sender, EventArgs<bool> e)
        {
            IProjectFileOperations projectFileService = WorkItem.Services.Get<IProjectFileOperations>();
            IWorkspace shellMdiContentWorkspaces = WorkItem.Workspaces["ShellMdiContentWorkspace"];
            IWorkspace leftTabWorkspace = WorkItem.Workspaces["LeftTabWorkspace"];
            if (projectFileService == null || projectFileService.LayoutManager == null) return; 
            if (e.Data == false)
            {
                // On save, each MDI-hosted editor's node id key is stored in section "Navigator"
                // under its smart part name, and left-tab views that support layout save their
                // own.
                foreach (KeyValuePair<string, object> keyValuePair in WorkItem.SmartParts)
                {
                    if (shellMdiContentWorkspaces.SmartParts.Contains(keyValuePair.Value))
                    {
                        string viewNamekey = keyValuePair.Key;
                        IBackNodeEditor view = keyValuePair.Value as IBackNodeEditor;
                        if(!string.IsNullOrEmpty(viewNamekey)&&view!=null)
                            projectFileService.LayoutManager.AddItemPropertyValuePair("Navigator", viewNamekey, view.NodeIdKey);
                    }
                    if (leftTabWorkspace.SmartParts.Contains(keyValuePair.Value))
                    {
                        ILayoutableSmartUI smartUi = keyValuePair.Value as ILayoutableSmartUI;
                        if (smartUi != null)
                        {
                            smartUi.SaveLayout(projectFileService.LayoutManager);
                        }
                    }
                    
                }
            }
            else
            {
                // Restore takes a different order: any ILayoutableSmartUI restores itself wherever
                // it is hosted, so only other editors in the MDI workspace get their node key back
                // this way.
                foreach (KeyValuePair<string, object> keyValuePair in WorkItem.SmartParts)
                {
                    if (keyValuePair.Value is ILayoutableSmartUI)
                    {
                        ((ILayoutableSmartUI)keyValuePair.Value).RestoreLayout(projectFileService.LayoutManager);    
                    }
                    else
                    {
                        if (shellMdiContentWorkspaces.SmartParts.Contains(keyValuePair.Value))
                        {
                            string viewNamekey = keyValuePair.Key;
                            IBackNodeEditor view = keyValuePair.Value as IBackNodeEditor;
                            if (!string.IsNullOrEmpty(viewNamekey) && view != null)
                            {
                                // Example: a saved entry ("Navigator", "ValidationView") holding
                                // "node42" points the open ValidationView's presenter back at
                                // node42. Empty or missing keys are skipped.
                                string nodeIdKey = projectFileService.LayoutManager["Navigator", viewNamekey] as string;
                                if (!string.IsNullOrEmpty(nodeIdKey))
                                {
                                    view.SetPresenterNodeViewIdKey(nodeIdKey);
                                }
                            }
                        }
                    }             
                }
            }
        }
        #endregion

        #endregion
    }
}
