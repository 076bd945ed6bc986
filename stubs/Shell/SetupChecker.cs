// Stand-in for the checks of the data module's table validation and of the simulation engine's setup validation.
using System.Collections.Generic;
using System.Globalization;
using LANNOLOR.Amelia.SimulationModule.Interface;

namespace Shell
{
    /// <summary>
    /// A problem found in one row: errors flag the table, warnings only show in the engine's validation.
    /// </summary>
    public class SetupProblem : IValidationItem
    {
        public SetupProblem(ValidationItemType type, string table, string muid, string text, double chainage = 0)
        {
            Type = type;
            LocationTable = table;
            MUID = muid;
            Text = text;
            Chainage = chainage;
        }

        public ValidationItemType Type { get; private set; }

        public string Text { get; private set; }

        public string LocationTable { get; private set; }

        public string Table
        {
            get { return LocationTable; }
        }

        public string MUID { get; private set; }

        public double Chainage { get; private set; }

        public bool IsError
        {
            get { return Type == ValidationItemType.Error; }
        }

        public override string ToString()
        {
            return Type + " " + LocationTable + ":" + MUID + " " + Text;
        }
    }

    /// <summary>
    /// A few plain rules on the rows of a scenario.
    /// </summary>
    public static class SetupChecker
    {
        public static List<SetupProblem> Check(Dictionary<string, TableRows> rows)
        {
            var problems = new List<SetupProblem>();
            TableRows nodes = Rows(rows, "msm_Node");
            TableRows catchments = Rows(rows, "msm_Catchment");

            foreach (var node in nodes)
            {
                double? ground = Number(node.Value, "GroundLevel");
                double? invert = Number(node.Value, "InvertLevel");
                if (ground == null)
                {
                    problems.Add(Error("msm_Node", node.Key, "Node " + node.Key + ": ground level is missing"));
                }
                else if (invert != null && ground < invert)
                {
                    problems.Add(Error("msm_Node", node.Key, string.Format(CultureInfo.InvariantCulture,
                        "Node {0}: ground level {1:0.00} is below the invert level {2:0.00}", node.Key, ground, invert)));
                }
                if (string.IsNullOrWhiteSpace(Text(node.Value, "Description")))
                {
                    problems.Add(Warning("msm_Node", node.Key, "Node " + node.Key + " has no description"));
                }
            }

            foreach (var link in Rows(rows, "msm_Link"))
            {
                double length = Number(link.Value, "Length") ?? 0;
                CheckEnds(problems, nodes, "msm_Link", "Pipe", link, length);
                double? diameter = Number(link.Value, "Diameter");
                if (diameter == null || diameter <= 0)
                {
                    problems.Add(Error("msm_Link", link.Key, "Pipe " + link.Key + ": diameter must be greater than 0"));
                }
                double? up = Number(link.Value, "UpLevel");
                double? down = Number(link.Value, "DwLevel");
                if (up != null && down != null && up == down)
                {
                    problems.Add(new SetupProblem(ValidationItemType.Warning, "msm_Link", link.Key, "Pipe " + link.Key + " has zero slope", length / 2));
                }
            }

            foreach (var weir in Rows(rows, "msm_Weir"))
            {
                CheckEnds(problems, nodes, "msm_Weir", "Weir", weir, 0);
            }

            foreach (var pump in Rows(rows, "msm_Pump"))
            {
                CheckEnds(problems, nodes, "msm_Pump", "Pump", pump, 0);
            }

            foreach (var catchment in catchments)
            {
                double? area = Number(catchment.Value, "Area");
                if (area == null || area <= 0)
                {
                    problems.Add(Error("msm_Catchment", catchment.Key, "Catchment " + catchment.Key + ": area must be greater than 0"));
                }
            }

            foreach (var connection in Rows(rows, "msm_CatchCon"))
            {
                string catchment = Text(connection.Value, "CatchID");
                string node = Text(connection.Value, "NodeID");
                if (!catchments.ContainsKey(catchment ?? ""))
                {
                    problems.Add(Error("msm_CatchCon", connection.Key, "Catchment connection " + connection.Key + ": catchment '" + catchment + "' does not exist"));
                }
                if (!nodes.ContainsKey(node ?? ""))
                {
                    problems.Add(Error("msm_CatchCon", connection.Key, "Catchment connection " + connection.Key + ": node '" + node + "' does not exist"));
                }
            }

            foreach (var boundary in Rows(rows, "msm_BBoundary"))
            {
                if (string.IsNullOrWhiteSpace(Text(boundary.Value, "TimeSeries")))
                {
                    problems.Add(Warning("msm_BBoundary", boundary.Key, "Boundary " + boundary.Key + " (" + Text(boundary.Value, "Type") + ") has no time series"));
                }
            }
            return problems;
        }

        private static void CheckEnds(List<SetupProblem> problems, TableRows nodes, string table, string kind, KeyValuePair<string, Dictionary<string, string>> row, double length)
        {
            string from = Text(row.Value, "FromNode");
            string to = Text(row.Value, "ToNode");
            if (!nodes.ContainsKey(from ?? ""))
            {
                problems.Add(new SetupProblem(ValidationItemType.Error, table, row.Key, kind + " " + row.Key + ": from-node '" + from + "' does not exist", 0));
            }
            if (!nodes.ContainsKey(to ?? ""))
            {
                problems.Add(new SetupProblem(ValidationItemType.Error, table, row.Key, kind + " " + row.Key + ": to-node '" + to + "' does not exist", length));
            }
        }

        private static SetupProblem Error(string table, string muid, string text)
        {
            return new SetupProblem(ValidationItemType.Error, table, muid, text);
        }

        private static SetupProblem Warning(string table, string muid, string text)
        {
            return new SetupProblem(ValidationItemType.Warning, table, muid, text);
        }

        private static TableRows Rows(Dictionary<string, TableRows> rows, string table)
        {
            TableRows tableRows;
            return rows.TryGetValue(table, out tableRows) ? tableRows : new TableRows();
        }

        private static string Text(Dictionary<string, string> row, string field)
        {
            string value;
            return row.TryGetValue(field, out value) ? value : null;
        }

        private static double? Number(Dictionary<string, string> row, string field)
        {
            double value;
            return double.TryParse(Text(row, field), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : (double?)null;
        }
    }
}
