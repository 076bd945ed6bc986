// Stand-in for the maker's MIKE Zero controls (LANNOLOR.Generic.MikeZero.MzFC): only the members the module calls.
using System.Windows.Forms;

namespace LANNOLOR.Generic.MikeZero.MzFC
{
    /// <summary>
    /// Drop-down list of map projection strings (WKT). The first entry is the local one;
    /// geographic WGS84 and Web Mercator are offered only when asked for.
    /// </summary>
    public class MzMapProjectionComboBoxEx : ComboBox
    {
        private const string Wgs84 = "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563]],"
            + "PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]";
        private const string Local = "LOCAL_CS[\"NON-UTM\",LOCAL_DATUM[\"None\",32767],UNIT[\"metre\",1]]";
        private const string WebMercator = "PROJCS[\"WGS 84 / Pseudo-Mercator\"," + Wgs84 + ",PROJECTION[\"Mercator_1SP\"],"
            + "PARAMETER[\"central_meridian\",0],PARAMETER[\"scale_factor\",1],PARAMETER[\"false_easting\",0],"
            + "PARAMETER[\"false_northing\",0],UNIT[\"metre\",1]]";

        private bool _Geographical;
        private bool _GoogleMapPredefined;

        public MzMapProjectionComboBoxEx()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Rebuild();
        }

        public bool Geographical
        {
            get
            {
                return _Geographical;
            }
            set
            {
                _Geographical = value;
                Rebuild();
            }
        }

        public bool GoogleMapPredefined
        {
            get
            {
                return _GoogleMapPredefined;
            }
            set
            {
                _GoogleMapPredefined = value;
                Rebuild();
            }
        }

        /// <summary>
        /// The selected projection string; setting an unknown one adds it to the list.
        /// </summary>
        public string MapProjection
        {
            get
            {
                var entry = SelectedItem as Entry;
                return entry == null ? null : entry.Projection;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SelectedIndex = -1;
                }
                else if (!SelectProjection(value))
                {
                    SelectedIndex = Items.Add(new Entry(value));
                }
            }
        }

        private static string Utm(int zone)
        {
            return "PROJCS[\"WGS 84 / UTM zone " + zone + "N\"," + Wgs84 + ",PROJECTION[\"Transverse_Mercator\"],"
                + "PARAMETER[\"latitude_of_origin\",0],PARAMETER[\"central_meridian\"," + (zone * 6 - 183) + "],"
                + "PARAMETER[\"scale_factor\",0.9996],PARAMETER[\"false_easting\",500000],"
                + "PARAMETER[\"false_northing\",0],UNIT[\"metre\",1]]";
        }

        private bool SelectProjection(string projection)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (((Entry)Items[i]).Projection == projection)
                {
                    SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        private void Rebuild()
        {
            string current = MapProjection;
            BeginUpdate();
            Items.Clear();
            Items.Add(new Entry(Local));
            Items.Add(new Entry(Utm(32)));
            Items.Add(new Entry(Utm(33)));
            if (_Geographical)
            {
                Items.Add(new Entry(Wgs84));
            }
            if (_GoogleMapPredefined)
            {
                Items.Add(new Entry(WebMercator));
            }
            EndUpdate();
            if (current != null && !SelectProjection(current))
            {
                // A switched-off entry falls back to the first one; a caller's own one is kept.
                if (current == Wgs84 || current == WebMercator)
                {
                    SelectedIndex = 0;
                }
                else
                {
                    MapProjection = current;
                }
            }
        }

        private class Entry
        {
            public Entry(string projection)
            {
                Projection = projection;
            }

            public string Projection { get; }

            /// <summary>
            /// The quoted name of a WKT string, else the string itself.
            /// </summary>
            public override string ToString()
            {
                int start = Projection.IndexOf("[\"");
                int end = start < 0 ? -1 : Projection.IndexOf('"', start + 2);
                return end < 0 ? Projection : Projection.Substring(start + 2, end - start - 2);
            }
        }
    }
}
