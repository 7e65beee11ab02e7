// Stands in for System.Data.OleDb.OleDbDataReader (Mono's OleDb is not implemented): the result of a query
// on a workbook, with the schema table the callers read (ColumnName, ColumnOrdinal, DataType, ...).
namespace System.Data.OleDb
{
    internal sealed class OleDbDataReader : IDisposable
    {
        private readonly DataTable result;

        internal OleDbDataReader(DataTable result)
        {
            this.result = result;
        }

        public DataTable GetSchemaTable()
        {
            using (DataTableReader reader = new DataTableReader(result))
            {
                return reader.GetSchemaTable();
            }
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
