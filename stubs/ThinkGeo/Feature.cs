// Stand-in for ThinkGeo MapSuite (ThinkGeo.MapSuite.Core): only the members the module calls.
using System.Collections.Generic;

namespace ThinkGeo.MapSuite.Core
{
    /// <summary>
    /// A shape kept as well-known binary, with an id and column values.
    /// </summary>
    public class Feature
    {
        private readonly byte[] _WellKnownBinary;

        public Feature(Vertex vertex, string id)
            : this(new PointShape(vertex).GetWellKnownBinary(), id, null)
        {
        }

        public Feature(byte[] wellKnownBinary, string id, Dictionary<string, string> columnValues)
        {
            _WellKnownBinary = (byte[])wellKnownBinary.Clone();
            Id = id;
            ColumnValues = columnValues == null ? new Dictionary<string, string>() : new Dictionary<string, string>(columnValues);
        }

        public string Id { get; }

        public Dictionary<string, string> ColumnValues { get; }

        public BaseShape GetShape()
        {
            return BaseShape.CreateFromWellKnownBinary(_WellKnownBinary);
        }
    }
}
