/*
 * One condition entry: a property to test, a value, a condition string with its description, an
 * entity class, and a Checked flag that starts true.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class ConditionItemSettingConfiguration : ICloneable
    {
        public ConditionItemSettingConfiguration()
        {
            // Starts with a fresh property setting rather than null, so PropItem can be read
            // straight away.
            PropItem = new PropertyItemSettingConfiguration();
            Checked = true;
            Value = null;
            Condition = string.Empty;
            ConditionDescription = string.Empty;
            EntityClassId = EntityClassIds.NA;
        }

        public PropertyItemSettingConfiguration PropItem { get; set; }

        public bool Checked { get; set; }

        public string Value { get; set; }

        public string Condition { get; set; }

        public string ConditionDescription { get; set; }

        public EntityClassIds EntityClassId { get; set; }

        public object Clone()
        {
            // Shallow copy, so PropItem is the same instance in both objects.
            return MemberwiseClone();
        }
    }
}
