/*
 * Wraps one source entity for the pack-and-go list together with its publishing entity, its type
 * and three file lists. SourcePublishedFiles is filled from publishing requests,
 * FoundedPublishingFiles from general entities, and TargetPublishingFiles is only initialized
 * here. Checked is delegated to the source entity, and Results collects each published file's
 * result item.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Ixsato.PackAndGo.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.PackAndGo
{
    public class PackAndGoEntity
    {
        /// <summary>
        /// All three lists start empty rather than null, and the type stays Unknown until the
        /// caller sets it.
        /// </summary>
        public PackAndGoEntity(EntityItem sourceEntity)
        {
            SourceEntity = sourceEntity;
            PublishingEntity = null;
            PackAndGoEntityType = PackAndGoEntityTypes.Unknown;
            SourcePublishedFiles = new List<PublishFile>();
            FoundedPublishingFiles = new List<PublishFile>();
            TargetPublishingFiles = new List<PublishFile>();
        }

        /// <summary>
        /// Builds a new list on each read of Results, with one item per published file in list
        /// order; a file without a result contributes a null entry.
        /// </summary>
        private List<ResultItem> GetResults()
        {
            try
            {
                List<ResultItem> retval = new List<ResultItem>();
                SourcePublishedFiles.ForEach(pf => { retval.Add(pf.ResultItm); });
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileGettingListOfResults, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
        /// <summary>
        /// Without a source entity Checked reads false and writes are ignored; otherwise the
        /// selection state lives on the EntityItem and is shared with anything else that holds it.
        /// </summary>
        internal bool Checked
        {
            get
            {
                bool retval = false;
                if (SourceEntity != null) { retval = SourceEntity.Checked; }
                return retval;
            }
            set
            {
                if (SourceEntity != null) { SourceEntity.Checked = value; }
            }
        }
        internal EntityItem SourceEntity { get; set; }
        internal EntityItem PublishingEntity { get; set; }
        internal List<PublishFile> SourcePublishedFiles { get; set; }
        internal List<PublishFile> FoundedPublishingFiles { get; set; }
        internal List<PublishFile> TargetPublishingFiles { get; set; }
        internal Icon EntityIcon
        {
            get
            {
                return SourceEntity?.EntityIcon;
            }
        }
        internal List<ResultItem> Results
        {
            get { return GetResults(); }
        }
        internal PackAndGoEntityTypes PackAndGoEntityType { get; set; }

    }
}
