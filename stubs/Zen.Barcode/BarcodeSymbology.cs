// Stands in for Zen.Barcode.BarcodeSymbology (Zen.Barcode is not served): the members MySqlDb/Reports.cs names.
namespace Zen.Barcode
{
    public enum BarcodeSymbology
    {
        Unknown,
        Code11C,
        Code11NC,
        Code128,
        Code25InterleavedC,
        Code25InterleavedNC,
        Code25StandardC,
        Code25StandardNC,
        Code39C,
        Code39NC,
        Code93,
        CodeEan13,
        CodeEan8,
        CodePdf417
    }
}
