/*
 * Contract for a watermark setting: whether it is on and its kind.
 */
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.Interfaces
{
    public interface IWatermarkConfiguration
    {
        bool Enable { get; set; }

        WatermarkTypes WatermarkType { get; }
    }
}
