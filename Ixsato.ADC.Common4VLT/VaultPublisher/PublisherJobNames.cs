/*
 * Builds each job type name at compile time by appending a suffix to a prefix constant; publishing
 * jobs share one prefix, while the per-format visualization jobs use a longer one ending in
 * "Dwf.". Being const, each value is embedded in calling assemblies when they compile.
 */
namespace Ixsato.ADC.Common4VLT.VaultPublisher
{
    /// <summary>
    /// The job types the Vault publisher queues and its job handler registers: its own publishing jobs
    /// and the visualization (DWF) jobs it asks for.
    /// </summary>
    public static class PublisherJobNames
    {
        /// <summary>
        /// Every constant below except the visualization group starts with this text, so changing
        /// it renames all those job types at once.
        /// </summary>
        private const string Prefix = "Ixsato.VaultPublisher.";

        /// <summary>
        /// The general publishing job; the names after it carry the source application and output
        /// format.
        /// </summary>
        public const string Publish = Prefix + "Publish";
        public const string AutoCadDwgPublish = Prefix + "AutoCadDwgPublish";
        public const string AutoCadPdfPublish = Prefix + "AutoCadPdfPublish";
        public const string AutoCadRasterPublish = Prefix + "AutoCadRasterPublish";
        public const string InventoDrawingToAutoCadDwgPublish = Prefix + "InventorDrawingToAutoCadDwgPublish";
        public const string InventorDxfPublish = Prefix + "InventorDxfPublish";
        public const string InventorPdfPublish = Prefix + "InventorPdfPublish";
        public const string Inventor3dPdfPublish = Prefix + "Inventor3dPdfPublish";
        public const string InventorRasterPublish = Prefix + "InventorRasterPublish";
        public const string InventorSatPublish = Prefix + "InventorSatPublish";
        public const string InventorStepPublish = Prefix + "InventorStepPublish";
        public const string InventorStlPublish = Prefix + "InventorStlPublish";
        public const string InventorGeoPublish = Prefix + "InventorGeoPublish";
        public const string InventorJtPublish = Prefix + "InventorJtPublish";
        public const string InventorBomPublish = Prefix + "InventorBomPublish";
        public const string OfficePdfPublish = Prefix + "OfficePdfPublish";
        public const string PublishEplan = Prefix + "PublishEplan";
        public const string CopyNativeFile = Prefix + "CopyNativeFile";
        public const string PublishThumbnail = Prefix + "PublishThumbnail";
        /// <summary>
        /// Visualization publish and update job names share the main prefix, unlike the per-format
        /// DWF jobs below.
        /// </summary>
        public const string PublishVisualization = Prefix + "PublishVisualization";
        public const string UpdateVisualization = Prefix + "UpdateVisualization";

        // Visualization jobs per source format.
        private const string Dwf = "Ixsato.VaultPublisher.Dwf.";
        /// <summary>
        /// Each name is the Dwf prefix plus the source file extension, e.g. DwgToDwf is
        /// "Ixsato.VaultPublisher.Dwf.Dwg".
        /// </summary>
        public const string DwgToDwf = Dwf + "Dwg";
        public const string IamToDwf = Dwf + "Iam";
        public const string IdwToDwf = Dwf + "Idw";
        public const string IpnToDwf = Dwf + "Ipn";
        public const string IptToDwf = Dwf + "Ipt";
        public const string RfaToDwf = Dwf + "Rfa";
        public const string RteToDwf = Dwf + "Rte";
        public const string RvtToDwf = Dwf + "Rvt";
    }
}
