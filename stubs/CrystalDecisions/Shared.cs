// Stands in for CrystalDecisions.Shared (Crystal Reports, not served): the export options the report pages set.
namespace CrystalDecisions.Shared
{
    /// <summary>
    /// The library's enum has more formats; only these are given.
    /// </summary>
    public enum ExportFormatType
    {
        WordForWindows,
        Excel,
        PortableDocFormat,
        HTML32,
        HTML40
    }

    public enum ExportDestinationType
    {
        DiskFile
    }

    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }

        public ExportDestinationType ExportDestinationType { get; set; }

        public object DestinationOptions { get; set; }

        public object FormatOptions { get; set; }
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class HTMLFormatOptions
    {
        public string HTMLBaseFolderName { get; set; }

        public string HTMLFileName { get; set; }
    }
}
