/*
 * Supplies fixed translator identifier strings, one per export format, as static read-only
 * properties. The brace-wrapped GUID form matches how add-in class IDs are usually written as
 * text.
 */
namespace Ixsato.InventorPublisher
{
    /// <summary>
    /// Static members only; nothing here needs an instance.
    /// </summary>
    internal class TranslatorsIds
    {
        internal static string DwgTranslatorId => "{C24E3AC2-122E-11D5-8E91-0010B541CD80}";

        internal static string GeoTranslatorId => "{F02F00D3-D9B7-48F9-8B5D-C62780FC7B03}";

        internal static string PdfTranslatorId => "{0AC6FD96-2F4D-42CE-8BE0-8AEA580399E4}";

        internal static string SatTranslatorId => "{89162634-02B6-11D5-8E80-0010B541CD80}";

        internal static string StepTranslatorId => "{90AF7F40-0C01-11D5-8E83-0010B541CD80}";

        internal static string StlTranslatorId => "{533E9A98-FC3B-11D4-8E7E-0010B541CD80}";

        internal static string Pdf3dTranslatorId => "";

        internal static string JtTranslatorId => "{16625A0E-F58C-4488-A969-E7EC4F99CACD}";
    }
}
