using System.Configuration;
using System.Drawing;

namespace Ixsato.VaultPublisherConfiguration.Properties
{
    /// <summary>The user's window sizes, kept between sessions.</summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>Size of the configuration dialog; empty until the user resized it.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Size PublishCommonConfigFormSize
        {
            get => (Size)this[nameof(PublishCommonConfigFormSize)];
            set => this[nameof(PublishCommonConfigFormSize)] = value;
        }

        /// <summary>Size of the settings dialogs; empty until the user resized one.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Size SettingFormSize
        {
            get => (Size)this[nameof(SettingFormSize)];
            set => this[nameof(SettingFormSize)] = value;
        }
    }
}
