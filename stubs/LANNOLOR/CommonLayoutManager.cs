// Stand-in for the maker's layout library (LANNOLOR.LayoutIO): only the members the module calls.
using System.Collections.Generic;

namespace LANNOLOR.LayoutIO
{
    /// <summary>
    /// Keeps layout values by item and property name.
    /// </summary>
    public class CommonLayoutManager
    {
        private readonly Dictionary<(string Item, string Property), string> _Values = new Dictionary<(string Item, string Property), string>();

        public object this[string item, string property]
        {
            get
            {
                string value;
                return _Values.TryGetValue((item, property), out value) ? value : null;
            }
        }

        public void AddItemPropertyValuePair(string item, string property, string value)
        {
            _Values[(item, property)] = value;
        }
    }
}
