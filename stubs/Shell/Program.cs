// Stand-in for the application's shell: the program's entry point.
using System;
using System.Linq;
using System.Windows.Forms;

namespace Shell
{
    public static class Program
    {
        /// <summary>
        /// Starts the shell window; "--open" opens the sample project at once.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.ToString(), "Setup navigator — shell stand-in", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Application.Run(new MainForm(args.Contains("--open")));
        }
    }
}
