/*
 * Carries the one table whose validation changed; a handler reads that table's problems from its
 * ValidationInfo list.
 */
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Interface.EventArgs
{
    /// <summary>
    /// A table whose validation changed.
    /// </summary>
    public class TableValidationInfo
    {
        public TableValidationInfo(IMUTable table)
        {
            Table = table;
        }

        public IMUTable Table { get; private set; }
    }
}
