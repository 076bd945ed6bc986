/*
 * Carries a status bar message with its severity and an optional progress value.
 */
using System;
using System.Diagnostics;

namespace LANNOLOR.Amelia.Infrastructure.Interface.Services
{
    /// <summary>
    /// A message for the shell's status bar.
    /// </summary>
    public class StatusInfoEventArgs : EventArgs
    {
        public StatusInfoEventArgs(string text, bool showProgress, TraceEventType eventType, int progress, int progressMaximum)
        {
            Text = text;
            ShowProgress = showProgress;
            EventType = eventType;
            Progress = progress;
            // Progress and its maximum are stored as given, and neither is checked against the
            // other.
            ProgressMaximum = progressMaximum;
        }

        public string Text { get; private set; }

        public bool ShowProgress { get; private set; }

        /// <summary>
        /// Severity as a System.Diagnostics TraceEventType, such as Error or Information.
        /// </summary>
        public TraceEventType EventType { get; private set; }

        public int Progress { get; private set; }

        public int ProgressMaximum { get; private set; }
    }
}
