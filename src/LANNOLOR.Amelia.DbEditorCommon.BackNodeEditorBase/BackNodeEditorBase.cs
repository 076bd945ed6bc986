/*
 * Ties a back node editor view to its presenter. To show a node, SetPresenterNodeViewIdKey hands
 * the id to the presenter, which reads the node's data and passes it back through the view's
 * IBackNodeEditor.SetDataToUI, and that reaches SetDataToUIControl. InitializeUI runs at most
 * once, on the first of OnLoad, a set id or set data that finds _presenter assigned; while the
 * presenter is null, each of these calls skips it and a later one tries again. Value changes in
 * the content control are forwarded to the presenter's OnContentControlDataChanged.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTabbedMdi;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace LANNOLOR.Amelia.DbEditorCommon.BackNodeEditorBase
{
    /// <summary>
    /// The presenter of a back node editor, as its view sees it.
    /// </summary>
    public interface IBackNodeEditorPresenter
    {
        string CurrentBackNodeId { get; }

        void SetNodeViewIdKey(string nodeIdKey);

        void OnContentControlDataChanged(object sender, ProjectDataPropertyChangedEventArgs e);
    }

    /// <summary>
    /// Base of the views that edit the data of one back node: the content control sits in the left panel.
    /// </summary>
    public abstract class BackNodeEditorBase<TPresenter> : UserControl, IBackNodeEditor, ISmartPartInfoProvider
        where TPresenter : class, IBackNodeEditorPresenter
    {
        /// <summary>
        /// Nothing in this class assigns it. SetPresenterNodeViewIdKey calls it without a null
        /// check, so it must be set before an id is passed.
        /// </summary>
        protected TPresenter _presenter;
        protected SplitContainer splitContainerLeftRight;
        private Control _contentControl;
        private bool _uiInitialized;

        protected BackNodeEditorBase()
        {
            // The right panel starts collapsed, so the left panel, where the content control goes,
            // fills the whole view.
            splitContainerLeftRight = new SplitContainer { Dock = DockStyle.Fill, Panel2Collapsed = true };
            Controls.Add(splitContainerLeftRight);
        }

        /// <summary>
        /// The control that shows the node's data; its data changes reach the presenter.
        /// </summary>
        public Control ContentControl
        {
            get { return _contentControl; }
            set
            {
                _contentControl = value;
                var contentControl = value as IBackNodeContentControl;
                // Only a control that implements IBackNodeContentControl gets its data changes
                // forwarded to the presenter; any other control is just stored.
                if (contentControl != null)
                {
                    contentControl.SubControlDataPropertyChanged += ContentControlDataChanged;
                }
            }
        }

        public virtual string SmartInfoTitle
        {
            get { return string.Empty; }
        }

        public virtual string SmartInfoDescription
        {
            get { return string.Empty; }
        }

        public string NodeIdKey
        {
            // The id lives in the presenter, not the view, so it reads null until a presenter is
            // assigned.
            get { return _presenter == null ? null : _presenter.CurrentBackNodeId; }
        }

        /// <summary>
        /// Shows the data of the back node with the id.
        /// </summary>
        public void SetPresenterNodeViewIdKey(string nodeIdKey)
        {
            // Builds the controls first, so the data that the presenter passes back for this id
            // finds them in place.
            EnsureUIInitialized();
            _presenter.SetNodeViewIdKey(nodeIdKey);
        }

        void IBackNodeEditor.SetDataToUI(IProjectData data)
        {
            // Data can arrive before OnLoad, so the controls are built here too.
            EnsureUIInitialized();
            SetDataToUIControl(data);
        }

        IProjectData IBackNodeEditor.GetDataFromUI()
        {
            // Gives null unless a derived view overrides GetDataFromUIControl. The presenter's
            // UpdataBackNode passes this result on to the node.
            return GetDataFromUIControl();
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            // The type must have a public parameterless constructor and implement ISmartPartInfo,
            // or the creation or the cast throws.
            var smartPartInfo = (ISmartPartInfo)Activator.CreateInstance(smartPartInfoType);
            smartPartInfo.Title = SmartInfoTitle;
            smartPartInfo.Description = SmartInfoDescription;
            return smartPartInfo;
        }

        public virtual void EndFloating(object sender, FloatingEventArgs e)
        {
        }

        public virtual void EndDocking(object sender, FloatingEventArgs e)
        {
        }

        public virtual void RestoreViewData(InvokeReason reason)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad raises the Load event, so Load handlers see the built
            // controls.
            EnsureUIInitialized();
            base.OnLoad(e);
        }

        /// <summary>
        /// Builds the view's controls; called once the view has its presenter, before data is shown.
        /// </summary>
        protected virtual void InitializeUI()
        {
        }

        protected virtual void SetDataToUIControl(IProjectData uiData)
        {
        }

        protected virtual IProjectData GetDataFromUIControl()
        {
            return null;
        }

        private void EnsureUIInitialized()
        {
            if (!_uiInitialized && _presenter != null)
            {
                // The flag is set before InitializeUI runs, so a call that comes back here during
                // it does not build the controls twice.
                _uiInitialized = true;
                InitializeUI();
            }
        }

        private void ContentControlDataChanged(object sender, ProjectDataPropertyChangedEventArgs e)
        {
            // A change that arrives before a presenter exists is dropped.
            if (_presenter != null)
            {
                _presenter.OnContentControlDataChanged(sender, e);
            }
        }
    }
}
