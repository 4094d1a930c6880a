/*
 * Names an entity class as a source, shown as "By source <class> entity", using the class's Vault
 * class id text from ToVaultEntityClassId.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class EntityParameter : ICloneable
    {
        /// <summary>
        /// The parameterless form uses NA, so ToString then shows NA's Vault class id text.
        /// </summary>
        public EntityParameter()
        {
            EntityClassId = EntityClassIds.NA;
        }
        public EntityParameter(EntityClassIds entityClassId)
        {
            EntityClassId = entityClassId;
        }
        public EntityClassIds EntityClassId { get; set; }

        public override string ToString()
        {
            return @"By source " + EntityClassId.ToVaultEntityClassId() + @" entity";
        }


        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
