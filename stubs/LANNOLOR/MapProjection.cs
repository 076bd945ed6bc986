// Stand-in for the maker's projection library (LANNOLOR.Projections): only the members the module calls.
using System;

namespace LANNOLOR.Projections
{
    public static class MapProjection
    {
        /// <summary>
        /// True for a local (non-georeferenced) projection: "NON-UTM", "LOCAL", a WKT LOCAL_CS[...]
        /// or a blank string. Any other string (PROJCS[...], GEOGCS[...], ...) is georeferenced.
        /// </summary>
        public static bool IsLocal(string projectionString)
        {
            if (string.IsNullOrWhiteSpace(projectionString))
            {
                return true;
            }
            string text = projectionString.Trim();
            int bracket = text.IndexOf('[');
            if (bracket >= 0)
            {
                return string.Equals(text.Substring(0, bracket).Trim(), "LOCAL_CS", StringComparison.OrdinalIgnoreCase);
            }
            return string.Equals(text, "NON-UTM", StringComparison.OrdinalIgnoreCase)
                || string.Equals(text, "LOCAL", StringComparison.OrdinalIgnoreCase);
        }
    }
}
