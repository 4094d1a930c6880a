/*
 * Runs Vault name searches for files or item revisions and wraps each hit as an EntityItem. The
 * public entry point picks a search by entity class, builds the search conditions from property
 * definitions looked up by system name, then calls a paging helper. Each helper repeats the
 * web-service call with a shared bookmark, adding results until the server's total is reached or
 * an empty page comes back. Hit and entity counts flow back to the caller through ref parameters.
 * Failures are rethrown as a plain Exception whose message is formatted from a resource string
 * with the class name, method name and original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Connectivity.WebServices;
using VDF = Autodesk.DataManagement.Client.Framework;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Folder = Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.Folder;
using Ixsato.VaultPublisherConfiguration.Enums;
using System.Reflection;
using Ixsato.VaultPublisherConfiguration.Properties;


namespace Ixsato.VaultPublisherConfiguration.Services
{
    /// <summary>
    /// Uses the VPCCore connection and property services supplied through the base constructor for
    /// every web-service call and property-definition lookup.
    /// </summary>
    public class SearchingService : BaseService
    {
        public SearchingService(PublisherConfigurationCore vpcCore) : base(vpcCore)
        {
           
        }

        /// <summary>
        /// Only File and Item searches run; Folder, ChangeOrder, CustomEntity and unknown class ids
        /// return an empty list. entitiesCount is added to rather than reset, so callers should
        /// pass it in as zero. totalHits ends as the server total from the last page fetched.
        /// </summary>
        public List<EntityItem> FindEntitiesBySearchCondition(EntityClassIds entityClassId, string selectLookingForText, Folder vaultRootFolder, bool hiddenFiles, ref int entitiesCount, ref int totalHits)
        {
            var retval = new List<EntityItem>();
            var entities = new List<IEntity>();
            List<SrchCond> searchConditions = new List<SrchCond>();
            // An empty bookmark starts a fresh search; the helpers update it after each page so
            // that the next call continues from there.
            var searchBookmark = string.Empty;
            if (vaultRootFolder == null)
            {
                // A null folder falls back to the vault root, so a file search with no folder
                // covers the whole vault.
                vaultRootFolder = VPCCore.FolderServices.VaultRootFolder;
            }
            switch (entityClassId)
            {

                case EntityClassIds.Folder:
                    break;
                case EntityClassIds.File:
                    searchConditions = GetFileBasicSearchConditions(selectLookingForText, hiddenFiles);
                    entities = FindFiles(searchConditions, vaultRootFolder, ref searchBookmark, ref entitiesCount, ref totalHits);
                    break;
                case EntityClassIds.Item:
                    searchConditions = GetBasicSearchConditions(selectLookingForText);
                    // Item revisions are searched vault-wide; the folder argument plays no part in
                    // this branch.
                    entities = FindItems(searchConditions, ref searchBookmark, ref entitiesCount, ref totalHits);
                    break;
                case EntityClassIds.ChangeOrder:
                    break;
                case EntityClassIds.CustomEntity:
                    break;
                default:
                    break;
            }
            // Each entity is wrapped with a null second argument.
            entities.ForEach(e => retval.Add(new EntityItem(e, null)));
            return retval;
        }

        private List<IEntity> FindFiles(List<SrchCond> searchConditions, Folder vaultRootFolder, ref string searchBookmark, ref int entitiesCount, ref int totalHits)
        {
            var retval = new List<IEntity>();
            SrchStatus status = null;
            try
            {
                // The first pass runs because status is still null; later passes run while fewer
                // files are collected than the server reports. For example, with TotalHits 250 and
                // pages of 100, three calls give 100, 200 and 250, and the loop ends because 250
                // is not less than 250.
                while (status == null || retval.Count < status.TotalHits)
                {
                    var files = VPCCore.Connection.WebServiceManager.DocumentService.FindFilesBySearchConditions(
                   searchConditions.ToArray(),
                   null,
                   new long[] { vaultRootFolder.EntityIterationId },
                   true,
                   true,
                   ref searchBookmark,
                   out status);
                    // Overwritten on every page, so the caller sees the total from the latest
                    // response.
                    totalHits = status.TotalHits;
                    if (files != null)
                    {
                        files.ToList().ForEach(f => retval.Add(new FileIteration(VPCCore.Connection, f)));
                        entitiesCount += files.Length;
                    }
                    // Stops on a null or empty page even if the collected count is still below
                    // TotalHits, so the loop cannot spin forever when the server returns less than
                    // it reported.
                    if (files == null || files.Length == 0)
                    {
                        break;
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                // Only the original message is kept in the new exception's text; the original
                // exception is not attached as its inner exception.
                throw new Exception(string.Format(Resources.ErrorFindingFiles, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private List<IEntity> FindFolders(List<SrchCond> searchConditions, Folder vaultRootFolder, ref string searchBookmark, ref int entitiesCount, ref int totalHits)
        {
            var retval = new List<IEntity>();
            SrchStatus status = null;
            try
            {
                // With no folder to root the search at, no call is made and the counters stay
                // unchanged.
                if(vaultRootFolder == null)
                {
                    return retval;
                }
                while (status == null)
                {
                    var folders = VPCCore.Connection.WebServiceManager.DocumentService.FindFoldersBySearchConditions(
                   searchConditions.ToArray(),
                   null,
                   new long[] { vaultRootFolder.Id },
                   true,
                   ref searchBookmark,
                   out status);
                    // totalHits and entitiesCount are updated here, but no folder is added to the
                    // returned list.
                    totalHits = status.TotalHits;
                    if (folders != null)
                    {
                        entitiesCount += folders.Length;
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorFindingFolders, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private List<IEntity> FindItems(List<SrchCond> searchConditions, ref string searchBookmark, ref int entitiesCount, ref int totalHits)
        {
            var retval = new List<IEntity>();
            SrchStatus status = null;
            try
            {
                // Same paging rule as the file search: keep calling with the shared bookmark until
                // the collected count reaches TotalHits or a page comes back null or empty.
                while (status == null || retval.Count < status.TotalHits)
                {
                    var items = VPCCore.Connection.WebServiceManager.ItemService.FindItemRevisionsBySearchConditions(
                   searchConditions.ToArray(),
                   null,
                   true,
                   ref searchBookmark,
                   out status);
                    totalHits = status.TotalHits;
                    if (items != null)
                    {
                        items.ToList().ForEach(i => retval.Add(new ItemRevision(VPCCore.Connection, i)));
                        entitiesCount += items.Length;
                    }
                    if (items == null || items.Length == 0)
                    {
                        break;
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorFindingItems, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private List<IEntity> FindCustentObjects(List<SrchCond> searchConditions, ref string searchBookmark, ref int entitiesCount, ref int totalHits)
        {
            var retval = new List<IEntity>();
            SrchStatus status = null;
            try
            {
                while (status == null)
                {
                    var custentObjects = VPCCore.Connection.WebServiceManager.CustomEntityService.FindCustomEntitiesBySearchConditions(
                   searchConditions.ToArray(),
                   null,
                   ref searchBookmark,
                   out status);
                    // Only the counters are updated from this response; the returned list is left
                    // as it was created.
                    totalHits = status.TotalHits;
                    if (custentObjects != null)
                    {
                        entitiesCount += custentObjects.Length;
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorFindingUserObjects, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Wraps the name condition so that a failed property lookup surfaces with this method's
        /// name in the message.
        /// </summary>
        private List<SrchCond> GetBasicSearchConditions(string selectLookingForText)
        {
            try
            {
                return new List<SrchCond> { BasicFounding(selectLookingForText) };
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableToAddBasicSearchCriterion, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// The name condition always comes first. A hidden-state condition is added only when
        /// hidden files are to be left out.
        /// </summary>
        private List<SrchCond> GetFileBasicSearchConditions(string selectLookingForText, bool hiddenFiles)
        {
            try
            {
                List<SrchCond> retval = new List<SrchCond>();
                retval.Add(BasicFounding(selectLookingForText));
                if (!hiddenFiles)
                {
                    // Reached only when hiddenFiles is false, so the condition text is always the
                    // bool's string form "False".
                    retval.Add(HiddenFilesFounding(hiddenFiles));
                }
               
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableToAddBasicSearchCriterion, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private List<SrchCond> GetBasicCustEntSearchConditions(string selectLookingForText)
        {
            try
            {
                // Pairs a condition on the CustomEntityName property with the usual name-text
                // condition.
                return new List<SrchCond> { CustEntBasicFounding(), BasicFounding(selectLookingForText) };
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableToAddBasicSearchCriterionForUserObjects, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Looks up the property definition whose system name is "Name", ignoring case, and uses
        /// its id. If no definition matches, Find returns null and the member access throws, which
        /// the calling Get method rethrows with its resource message.
        /// </summary>
        private SrchCond BasicFounding(string selectLookingForText)
        {
            return new SrchCond
            {
                PropDefId = VPCCore.VaultPropertiesServices.AllProperties.Find(p => p.VdfProperty.SystemName.Equals("Name",StringComparison.OrdinalIgnoreCase)).VdfProperty.Id,
                SrchTxt = selectLookingForText,
                SrchOper = 1,
                PropTyp = PropertySearchType.SingleProperty,
                SrchRule = SearchRuleType.Must,
            };
        }

        /// <summary>
        /// Uses the "Hidden" property definition, found case-insensitively. Unlike the other two
        /// conditions, it sets neither a property search type nor a search rule, so those keep the
        /// SrchCond defaults.
        /// </summary>
        private SrchCond HiddenFilesFounding(bool hiddenFiles)
        {
            return new SrchCond
            {
                PropDefId = VPCCore.VaultPropertiesServices.AllProperties.Find(p => p.VdfProperty.SystemName.Equals("Hidden", StringComparison.OrdinalIgnoreCase)).VdfProperty.Id,
                SrchTxt = hiddenFiles.ToString(),
                SrchOper = 3,
            };
        }

        /// <summary>
        /// Has no search text, so it matches on the CustomEntityName property with operator 3
        /// alone, combined as a Must rule.
        /// </summary>
        private SrchCond CustEntBasicFounding()
        {
            return new SrchCond
            {
                PropDefId = VPCCore.VaultPropertiesServices.AllProperties.Find(p => p.VdfProperty.SystemName.Equals("CustomEntityName", StringComparison.OrdinalIgnoreCase)).VdfProperty.Id,
                SrchOper = 3,
                PropTyp = PropertySearchType.SingleProperty,
                SrchRule = SearchRuleType.Must,
            };
        }

        
    }
}
