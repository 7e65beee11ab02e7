// Stands in for System.Data.OleDb.OleDbSchemaGuid (Mono's OleDb is not implemented): the Tables rowset only.
namespace System.Data.OleDb
{
    internal static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
