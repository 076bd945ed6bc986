// Stand-in for DevExpress WinForms (DevExpress.XtraTabbedMdi): only the members the module calls.
using System;

namespace DevExpress.XtraTabbedMdi
{
    public class FloatingEventArgs : EventArgs
    {
    }
}
