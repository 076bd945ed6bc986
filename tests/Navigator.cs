/*
 * Hosts the shell and its loaded module in a real window and gives the tests handles on the
 * module's tree view and editor area. The constructor shows the window and opens the sample
 * project. Node expands a path of titles, while Click and DoubleClick call the tree view's private
 * mouse handlers through reflection. Fired reads the topics the shell recorded as sent to other
 * modules. Field and Invoke are reflection helpers the tests also call directly, and AnswerDialogs
 * closes modal dialogs from a timer while an action runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANNOLOR.Amelia.Navigator.UserControls;
using Microsoft.Practices.CompositeUI;
using Shell;

namespace LANNOLOR.Amelia.Navigator.Tests
{
    /// <summary>
    /// The module loaded by the shell stand-in, its workspaces in a window, the sample project open.
    /// </summary>
    internal sealed class Navigator : IDisposable
    {
        private readonly Form _window = new Form { Size = new Size(1000, 700) };

        public Navigator(bool openSampleProject = true)
        {
            Shell = new ShellHost();
            Shell.LeftTabWorkspace.Dock = DockStyle.Left;
            Shell.LeftTabWorkspace.Width = 300;
            Shell.ShellMdiContentWorkspace.Dock = DockStyle.Fill;
            // The fill workspace is added before the left one: WinForms docks the later-added
            // control first, so the left workspace takes its 300 pixels and the fill workspace
            // gets only the rest.
            _window.Controls.Add(Shell.ShellMdiContentWorkspace);
            _window.Controls.Add(Shell.LeftTabWorkspace);
            // The window is shown before the project opens, so the tree and its nodes have handles
            // and real bounds for Click to use.
            _window.Show();
            if (openSampleProject)
            {
                Shell.OpenSampleProject();
            }
            Application.DoEvents();
        }

        public ShellHost Shell { get; private set; }

        public WorkItem ModuleWorkItem
        {
            // Single throws unless the shell holds exactly one child work item, the module's.
            get { return Shell.RootWorkItem.WorkItems.Single().Value; }
        }

        public SetupTreeView SetupTreeView
        {
            get { return (SetupTreeView)ModuleWorkItem.SmartParts["SetupTreeView"]; }
        }

        public BackNodeTreeView Tree
        {
            // Read from a private field of the tree view control by reflection.
            get { return Field<BackNodeTreeView>(SetupTreeView, "treeViewSetup"); }
        }

        /// <summary>
        /// The editor on the selected tab of the editor area.
        /// </summary>
        public object Editor
        {
            get { return Shell.ShellMdiContentWorkspace.ActiveSmartPart; }
        }

        /// <summary>
        /// The tree node reached by the titles, from the top.
        /// </summary>
        public TreeNode Node(params string[] titles)
        {
            TreeNodeCollection nodes = Tree.Nodes;
            TreeNode node = null;
            foreach (string title in titles)
            {
                // Titles are matched after trimming at each level; the first missing title ends
                // the walk with null, and no titles at all also gives null.
                node = nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text.Trim() == title);
                if (node == null)
                {
                    return null;
                }
                // Each matched node is expanded on the way down, which is also how the tests
                // expand a branch, as in the layout test.
                node.Expand();
                nodes = node.Nodes;
            }
            Application.DoEvents();
            return node;
        }

        public IEnumerable<string> Titles(TreeNodeCollection nodes)
        {
            // Deferred: the titles are read from the tree when the caller enumerates them, not
            // when this is called.
            return nodes.Cast<TreeNode>().Select(n => n.Text.Trim());
        }

        /// <summary>
        /// Clicks the node; as on Windows, a right-click leaves the selection, which a focused tree always has.
        /// </summary>
        public void Click(TreeNode node, MouseButtons button = MouseButtons.Left)
        {
            // With a right or other button the selection stays; if there is none the first
            // top-level node is selected, which throws on an empty tree.
            Tree.SelectedNode = button == MouseButtons.Left ? node : Tree.SelectedNode ?? Tree.Nodes[0];
            // The cursor is put 2 pixels inside the node's left edge at half its height, the same
            // point the event arguments carry, so code that reads the cursor position finds it
            // over the node.
            Cursor.Position = Tree.PointToScreen(new Point(node.Bounds.X + 2, node.Bounds.Y + node.Bounds.Height / 2));
            Invoke(SetupTreeView, "treeView1_NodeMouseClick", Tree, MouseArgs(node, button));
            Application.DoEvents();
        }

        public void DoubleClick(TreeNode node)
        {
            Tree.SelectedNode = node;
            // Unlike Click, this neither moves the cursor nor pumps messages afterwards.
            Invoke(SetupTreeView, "treeView1_NodeMouseDoubleClick", Tree, MouseArgs(node, MouseButtons.Left));
        }

        /// <summary>
        /// The data of each time the topic was fired toward another module.
        /// </summary>
        public List<object> Fired(string topic)
        {
            // Keeps the order of the shell's record; an unfired topic gives an empty list.
            return Shell.OutgoingTopics.Where(pair => pair.Key == topic).Select(pair => pair.Value).ToList();
        }

        public void Dispose()
        {
            Shell.Dispose();
            _window.Dispose();
        }

        public static T Field<T>(object owner, string name)
        {
            // GetField returns null for an unknown name, so a wrong name fails here with a null
            // reference.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static object Invoke(object owner, string method, params object[] arguments)
        {
            try
            {
                // Handlers are private, so non-public instance methods are searched as well as
                // public ones.
                return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, arguments);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception, so a test sees the real failure rather
                // than the reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Runs the action and answers each modal dialog it opens; returns each dialog's caption, with a message box's text.
        /// </summary>
        public static List<string> AnswerDialogs(Action action, Func<Form, DialogResult> answer)
        {
            var captions = new List<string>();
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 20 })
            {
                // The tick only runs while messages are pumped, which a modal dialog's own loop
                // does; this is what lets it close dialogs that block the action.
                timer.Tick += (sender, e) =>
                {
                    // Add returns false for a form already answered, so each dialog is answered
                    // once; ToList copies the forms first because setting DialogResult closes them
                    // and changes OpenForms.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && answered.Add(f)).ToList())
                    {
                        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        // A form with a msgbox_text field is treated as a message box and has that
                        // text added after its caption.
                        captions.Add(message == null ? form.Text : form.Text + ": " + message.GetValue(form));
                        form.DialogResult = answer(form);
                    }
                };
                timer.Start();
                // The action runs inside the using block, so the timer stops and is disposed as
                // soon as the action returns.
                action();
            }
            return captions;
        }

        private static TreeNodeMouseClickEventArgs MouseArgs(TreeNode node, MouseButtons button)
        {
            // One click at the same point inside the node that Click moves the cursor to.
            return new TreeNodeMouseClickEventArgs(node, button, 1, node.Bounds.X + 2, node.Bounds.Y + node.Bounds.Height / 2);
        }
    }
}
