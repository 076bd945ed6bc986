// Stand-in for DevExpress WinForms (DevExpress.XtraSplashScreen): only the members the module calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    /// <summary>
    /// Shows one small topmost wait form at a time, without blocking the caller.
    /// The fade flags are accepted but the form shows and closes at once.
    /// </summary>
    public static class SplashScreenManager
    {
        private static Form _WaitForm;

        public static bool IsSplashFormVisible => _WaitForm != null && !_WaitForm.IsDisposed;

        public static void ShowDefaultWaitForm(Form parentForm, bool useFadeIn, bool useFadeOut, string caption, string description)
        {
            CloseForm(false);
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                TopMost = true,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(260, 70),
                Text = string.IsNullOrEmpty(caption) ? "Please wait" : caption
            };
            var captionLabel = new Label
            {
                Text = form.Text,
                Font = new Font(form.Font, FontStyle.Bold),
                Location = new Point(12, 12),
                AutoSize = true
            };
            var descriptionLabel = new Label
            {
                Text = description ?? string.Empty,
                Location = new Point(12, 38),
                AutoSize = true
            };
            var framePanel = new Panel { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            framePanel.Controls.Add(captionLabel);
            framePanel.Controls.Add(descriptionLabel);
            form.Controls.Add(framePanel);
            if (parentForm != null)
            {
                form.StartPosition = FormStartPosition.Manual;
                Rectangle bounds = parentForm.Bounds;
                form.Location = new Point(bounds.X + (bounds.Width - form.Width) / 2, bounds.Y + (bounds.Height - form.Height) / 2);
            }
            _WaitForm = form;
            // The form is created, shown and refreshed on the caller's thread, unlike DevExpress,
            // which runs its wait form on a separate thread, so here it repaints only when the
            // caller's message loop runs.
            form.Show(parentForm);
            form.Refresh();
        }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (!IsSplashFormVisible)
            {
                _WaitForm = null;
                if (throwExceptionIfAlreadyClosed)
                {
                    throw new InvalidOperationException("The wait form is already closed.");
                }
                return;
            }
            _WaitForm.Close();
            _WaitForm.Dispose();
            _WaitForm = null;
        }
    }
}
