/*
 * Holds three custom process stages (pre-process, application and post-process) plus the watermark
 * settings. The constructor tags each stage with its ProcessType, so the stages stay distinct even
 * though they share one class.
 */
using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class CustomProcessSettingConfiguration : ICloneable
    {
        public CustomProcessItem PreProcess { get; set; }

        public CustomProcessItem ApplicationProcess { get; set; }

        public CustomProcessItem PostProcess { get; set; }

        public WatermarkConfiguration Watermarks { get; set; }

        public CustomProcessSettingConfiguration()
        {
            PreProcess = new CustomProcessItem() { ProcessType = Enums.CustomProcessTypes.PreProcessApplication };

            ApplicationProcess = new CustomProcessItem() { ProcessType = Enums.CustomProcessTypes.ApplicationProcess };

            PostProcess = new CustomProcessItem() { ProcessType = Enums.CustomProcessTypes.PostProcessApplication };

            Watermarks = new WatermarkConfiguration();

        }

        public object Clone()
        {
            // Shallow copy: all three stages and Watermarks are shared with the original, not
            // duplicated.
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
