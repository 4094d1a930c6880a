/*
 * A text watermark: after the base defaults it marks the type as Text and sets the font, size 12,
 * colour, alpha 128, style flags, naming settings and text. Every setter is internal, so only code
 * in this assembly can change these values.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class WatermarkTextConfiguration : BaseWatermarkConfiguration, ICloneable
    {
        public WatermarkTextConfiguration()
        {
            WatermarkType = WatermarkTypes.Text;

            // Font and Color start null, so code that draws the text must supply fallbacks or
            // check for them.
            Font = null;
            FntSize = new FontSize(12);
            Color = null;
            Alpha = 128;

            Bold = false;
            Italic = false;
            Underline = false;

            // WatermarkTextSettings starts as a new Namings instance, not null; Clone shares it
            // and FntSize by reference with the copy.
            WatermarkTextSettings = new Namings();
            WatermarkText = string.Empty;
        }

        public FontItem Font { get; internal set; }

        public FontSize FntSize { get; internal set; }

        public ColorItem Color { get; internal set; }

        public int Alpha { get; internal set; }

        public bool Bold { get; internal set; }

        public bool Italic { get; internal set; }

        public bool Underline { get; internal set; }

        public Namings WatermarkTextSettings { get; internal set; }

        public string WatermarkText { get; internal set; }

        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
