using System.Data;

namespace TELRAREX
{
    /// <summary>
    /// The comma-separated user file: one account a line, columns named "0".."n". hasHeader tells
    /// whether the first line holds the column names; the user file has none.
    /// </summary>
    public static class read
    {
        public static DataTable Open(string path, bool hasHeader)
        {
            var table = new DataTable();
            if (!File.Exists(path))
                return table;
            var lines = File.ReadAllLines(path).Where(l => l.Length > 0).Select(l => l.Split(',')).ToList();
            if (hasHeader && lines.Count > 0)
                lines.RemoveAt(0);
            int columns = lines.Count == 0 ? 0 : lines.Max(l => l.Length);
            for (int i = 0; i < columns; i++)
                table.Columns.Add(i.ToString());
            foreach (var fields in lines)
                table.Rows.Add(fields);
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Writes the rows that are not deleted, creating the folder when needed, then accepts the
        /// changes so that row indexes match the file again.
        /// </summary>
        public static void Save(DataTable table, string path, bool hasHeader)
        {
            string folder = Path.GetDirectoryName(path);
            if (folder.Length > 0)
                Directory.CreateDirectory(folder);
            var lines = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted)
                .Select(r => string.Join(",", r.ItemArray));
            if (hasHeader)
                lines = new[] { string.Join(",", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) }.Concat(lines);
            File.WriteAllText(path, string.Join("", lines.Select(l => l + "\n")));
            table.AcceptChanges();
        }
    }
}
