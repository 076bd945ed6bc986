/*
 * Names the property a user changed in a content control; the editor view forwards it to its
 * presenter.
 */
using System;

namespace LANNOLOR.Amelia.Infrastructure.Interface.Interface
{
    public class ProjectDataPropertyChangedEventArgs : EventArgs
    {
        public ProjectDataPropertyChangedEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }
    }
}
