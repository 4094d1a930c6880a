/*
 * In-memory counterparts for train job settings, plus a Vault entity reference. TrainJobItem and
 * TrainJobParam keep their data in internal members, so only this assembly reads or writes them,
 * and TrainJobItem starts with the same defaults as SerializableTrainJobItem. VaultEntityItem
 * pairs an entity class with an optional GUID and custom entity display name, and builds its
 * display text from them.
 */
using System;
using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class TrainJobItem
    {
        public TrainJobItem()
        {
            Id = 0;
            Enable = true;
            ContinueWithTargetEntity = false;
            Priority = 9; // 9=Low
            Name = string.Empty;
            Parameters = new List<TrainJobParam>();
        }

        /// <summary>
        /// Internal ID to identify different train jobs
        /// </summary>
        internal int Id { get; set; }

        internal bool Enable { get; set; }

        internal bool ContinueWithTargetEntity { get; set; }

        internal string Name { get; set; }

        internal int Priority { get; set; }

        /// <summary>
        /// TrainJobParam is internal, so this list cannot be made more visible than internal unless
        /// TrainJobParam is widened too.
        /// </summary>
        internal List<TrainJobParam> Parameters { get; set; }
    }

    internal class TrainJobParam
    {
        /// <summary>
        /// Every argument except baseParameter must be passed, and each is stored as given,
        /// including null.
        /// </summary>
        public TrainJobParam(string name, string description, string value, bool baseParameter = false)
        {
            Description = description;
            Name = name;
            Value = value;
            BaseParameter = baseParameter;
        }

        internal string Name { get; set; }
        internal string Description { get; set; }
        internal string Value { get; set; }
        internal bool BaseParameter { get; set; }
    }

    public class VaultEntityItem
    {
        public VaultEntityItem(EntityClassIds entClassId, string custEntDisplayName = "", string guid = "")
        {
            EntityClassId = entClassId;
            CustEntDisplayName = custEntDisplayName;
            Guid = guid;
        }

        public EntityClassIds EntityClassId { get; set; }

        public string Guid { get; set; }

        public string CustEntDisplayName { get; set; }

        /// <summary>
        /// The text comes from Services.Common.GetVaultEntityName, given the GetDescription text of
        /// EntityClassId and CustEntDisplayName, which is an empty string when the constructor
        /// default was used.
        /// </summary>
        public override string ToString()
        {
            string vaultEntityIsNotDefined = Ixsato.VaultPublisherConfiguration.Properties.Resources.VaultEntityIsNotDefined;

            string displayVaultEntity = EntityClassId.GetDescription();


            return Services.Common.GetVaultEntityName(displayVaultEntity, CustEntDisplayName);
        }

    }
}
