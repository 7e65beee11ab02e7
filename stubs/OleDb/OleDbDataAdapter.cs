// Stands in for System.Data.OleDb.OleDbDataAdapter (Mono's OleDb is not implemented): Fill runs the select
// command against the workbook and loads its rows, opening and closing the connection if it was closed.
namespace System.Data.OleDb
{
    internal sealed class OleDbDataAdapter
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>Fills the data set's table "Table", as DbDataAdapter names the first result.</summary>
        public int Fill(DataSet dataSet)
        {
            DataTable table = dataSet.Tables.Contains("Table") ? dataSet.Tables["Table"] : dataSet.Tables.Add("Table");
            return Fill(table);
        }

        public int Fill(DataTable dataTable)
        {
            OleDbConnection connection = SelectCommand.Connection;
            bool opened = false;
            if (connection != null && !connection.IsOpen)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                DataTable result = SelectCommand.Execute();
                dataTable.BeginLoadData();
                dataTable.Merge(result, false, MissingSchemaAction.Add);
                dataTable.EndLoadData();
                return result.Rows.Count;
            }
            finally
            {
                if (opened) connection.Close();
            }
        }
    }
}
