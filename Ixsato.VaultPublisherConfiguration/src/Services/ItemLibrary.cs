/*
 * Reads and updates the links between Vault items and files through the Vault web services. It
 * finds the items built from a file, collects items related through BOM parent and child
 * associations, lists an item's associated or attached files as EntityItem wrappers, and finds the
 * newest iteration within an item revision. On the publishing side, SetFilesAsItemAttachment walks
 * the items of the publishing file, rebuilds each item's attachment list by dropping older
 * versions of the published files and adding their new iterations, commits the item, and can then
 * copy the item's system ACL onto those files. DetachFileAttachmetsFromItems goes the other way
 * and removes an attachment whose name matches a recomputed published file name when the item's
 * lifecycle state is listed in a module's detach transitions. Many methods rethrow failures as a
 * new Exception whose text joins a resource message, the class and method names and the inner
 * message, without keeping the original exception object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Vaultenums = Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.Services
{
	/// <summary>
	/// Management services for objects associated to item.
	/// </summary>
	public class ItemLibrary : BaseService
	{
		#region Constructors
		/// <summary>
		/// The core is handed to BaseService, and every method here reads its connection, logger,
		/// configuration and helper services through VPCCore.
		/// </summary>
		public ItemLibrary(PublisherConfigurationCore vpcCore) : base(vpcCore) { }
		#endregion

		#region Methods
		/// <summary>
		/// Get all items by docment iteration
		/// </summary>
		/// <param name="vdfEntity"></param>
		/// <param name="sourceEntity"></param>
		/// <returns></returns>
		public List<EntityItem> GetItemsByFile(IEntity vdfEntity, EntityItem sourceEntity = null)
		{
			// Created before the try so the early exits below can return it as an empty list.
			List<EntityItem> retval = [];
			try
			{
				if (VPCCore == null) throw new Exception(Resources.ObjectVaultPublisherConfigurationCoreIsNull);
				if (vdfEntity == null) throw new Exception(Resources.FileFoObtainItemsIsNull); ;
				// A negative iteration id is rejected before any server call, but zero passes this
				// check.
				if (vdfEntity.EntityIterationId < 0) throw new Exception(Resources.TheFileIdIsNotValidItMustBeGreaterThan0);
				// Asks the item service for the items linked to this file iteration, so the id
				// must be a file iteration id and not a master id.
				Item[] items = VPCCore.Connection.WebServiceManager.ItemService.GetItemsByFileId(vdfEntity.EntityIterationId);
				// With no linked items and no fallback entity, the result is an empty list.
				if (items == null || items.Length == 0)
				{
					if (sourceEntity == null) return retval;
				}
				// With no linked items but a fallback given, the result is only that fallback
				// entity, so callers such as SetFilesAsItemAttachment still get one item to work
				// on.
				if (items == null || items.Length == 0)
				{
					if (sourceEntity != null)
					{
						retval.Add(sourceEntity);
						return retval;
					}
				}

				// Each returned Item is wrapped as an ItemRevision on the current connection,
				// giving one EntityItem per item in server order.
				foreach (var item in items)
				{
					IEntity itemVdfEntity = new ItemRevision(VPCCore.Connection, item);
					if (item == null) throw new Exception(string.Format(Resources.ItIsNotPossibleToGetVdfEntityFromItem, item.ItemNum));

					retval.Add(new EntityItem(itemVdfEntity));
				}

				return retval;
			}
			catch (Exception ex)
			{
				// The wrapped message keeps only the inner exception's text; the file name is
				// added when it is not blank.
				string errMsg = string.Format(Resources.ErrorAcquireItemsFromFile, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
				if (vdfEntity != null && !string.IsNullOrWhiteSpace(vdfEntity.EntityName)) errMsg += string.Format(" '{0}'.", vdfEntity.EntityName);
				errMsg += string.Format(". {0}", ex.Message);
				throw new Exception(errMsg);
			}
		}

		/// <summary>
		/// Gets the bom association entity items by vdf entity.
		/// </summary>
		/// <param name="vdfEntity">The source entity of the item type.</param>
		/// <param name="associationsLevels">Configuration used to obtain the bom associations.</param>
		/// <returns>A list of entity items.</returns>
		public List<EntityItem> GetAllBomAssociatedEntityItemsByVdfEntity(IEntity vdfEntity, EntityAssociationsLevelsConfig associationsLevels)
		{
			try
			{
				if (vdfEntity == null) throw new Exception(Resources.ItemsIsNull);

				// The set is seeded with the source item's own iteration id, so the source item is
				// always part of the final lookup, and ids reached again through child or parent
				// associations collapse into one entry.
				HashSet<long> tmp = [vdfEntity.EntityIterationId];
				HashSet<EntityItem> retval = [];

				// Create a default obj if no object were specified
				associationsLevels ??= new EntityAssociationsLevelsConfig() { PerentAssociationLevel = Vaultenums.AssociationLevels.NoAssociations, ChildAssociationLevel = Vaultenums.AssociationLevels.NoAssociations };

				if (associationsLevels.ChildAssociationLevel != Vaultenums.AssociationLevels.NoAssociations)
				{
					// Child associations are fetched for the source item alone; the recursion flag
					// passed to the service comes from the configured child level through
					// AssociationsLevelsValueIsAllLevels. Only CldItemID of each returned
					// association is kept.
					var childItems = VPCCore.Connection.WebServiceManager.ItemService.GetItemBOMAssociationsByItemIds([vdfEntity.EntityIterationId], associationsLevels.ChildAssociationLevel.AssociationsLevelsValueIsAllLevels());
					if (childItems == null) { }
					else
						childItems.ToList().ForEach(ia => { tmp.Add(ia.CldItemID); });
				}

				if (associationsLevels.PerentAssociationLevel != Vaultenums.AssociationLevels.NoAssociations)
				{
					// Stays null when the parent level is neither OneLevel nor AllLevels, and then
					// no parent ids are added.
					ItemBOM pib = null;
					// Get BOM fot parent item
					if (associationsLevels.PerentAssociationLevel == Vaultenums.AssociationLevels.OneLevel)
					{
						// For OneLevel, the primary BOM as of today is read with the latest
						// released revision used when there is no work in progress, plus supersede
						// handling.
						pib = VPCCore.Connection.WebServiceManager.ItemService.GetItemBOMByItemIdAndDate(vdfEntity.EntityIterationId, DateTime.Today, BOMTyp.BOMTypPrimary, BOMViewEditOptions.BOMViewEditOptsUseLatestRelIfNoWIP | BOMViewEditOptions.BOMViewEditOptsSupersede);
					}
					else if (associationsLevels.PerentAssociationLevel == Vaultenums.AssociationLevels.AllLevels)
					{
						// For AllLevels, the same BOM call is made with only the current revision
						// and with suppression, so the two levels differ only in these view
						// options.
						pib = VPCCore.Connection.WebServiceManager.ItemService.GetItemBOMByItemIdAndDate(vdfEntity.EntityIterationId, DateTime.Today, BOMTyp.BOMTypPrimary, BOMViewEditOptions.BOMViewEditOptsOnlyCurrentRev | BOMViewEditOptions.BOMViewEditOptsSuppression);
					}

					if (pib != null)
					{
						// ParItemID of each association in the BOM is added to the id set.
						var parentItems = pib.ItemAssocArray;
						if (parentItems == null) { }
						else
							parentItems.ToList().ForEach(ia => { tmp.Add(ia.ParItemID); });
					}
				}

				// Get item entity taking into account the associations
				if (tmp.Any())
				{
					// All collected ids, the source item's included, are resolved in one call
					// through the connection's item manager, and each returned value is wrapped as
					// an EntityItem.
					var items = VPCCore.Connection.ItemManager.GetItemsByIterationId(tmp);
					if (items == null) { }
					else
						items.ToList().ForEach(fi => { retval.Add(new EntityItem(fi.Value)); });
				}
				// Create a list from the HashSet
				return retval.ToList();
			}
			catch (Exception ex)
			{
				string errMsg = string.Format(Resources.ErrorAcquireItemsFromFile, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
				if (vdfEntity != null && !string.IsNullOrWhiteSpace(vdfEntity.EntityName)) errMsg += string.Format(" '{0}'.", vdfEntity.EntityName);
				errMsg += string.Format(". {0}", ex.Message);
				throw new Exception(errMsg);
			}
		}

		/// <summary>
		/// Gathers the same ids as the method above, but keeps order: the source item is always the
		/// first entry, child ids follow, then parent ids, and later entries are checked against
		/// earlier ones by iteration id.
		/// </summary>
		public List<EntityItem> GetAllBomAssociatedEntityItemsByVdfEntity2(IEntity vdfEntity, EntityAssociationsLevelsConfig associationsLevels)
		{
			try
			{
				if (VPCCore == null) throw new Exception(Resources.ObjectVaultPublisherConfigurationCoreIsNull);
				if (vdfEntity == null) throw new Exception(Resources.ItemsIsNull);
				if (vdfEntity.EntityIterationId < 0) throw new Exception(Resources.TheItemIdIsNotValidItMustBeGreaterThan);

				if (associationsLevels == null)
					associationsLevels = new EntityAssociationsLevelsConfig() { PerentAssociationLevel = Vaultenums.AssociationLevels.NoAssociations, ChildAssociationLevel = Vaultenums.AssociationLevels.NoAssociations };

				// The source entity is added up front, so the loop at the end skips it when the
				// item manager returns it again.
				List<EntityItem> retval = [new EntityItem(vdfEntity)];

				// A list with explicit existence checks is used instead of a set, so ids stay in
				// the order they were found.
				List<long> tmp = [vdfEntity.EntityIterationId];
				if (associationsLevels.ChildAssociationLevel != Vaultenums.AssociationLevels.NoAssociations)
				{
					var childItems = VPCCore.Connection.WebServiceManager.ItemService.GetItemBOMAssociationsByItemIds([vdfEntity.EntityIterationId], associationsLevels.ChildAssociationLevel.AssociationsLevelsValueIsAllLevels());
					if (childItems == null) { }
					else
						childItems.ToList().ForEach(ia => { if (!tmp.Exists(id => id.Equals(ia.CldItemID))) { tmp.Add(ia.CldItemID); } });
				}

				if (associationsLevels.PerentAssociationLevel != Vaultenums.AssociationLevels.NoAssociations)
				{
					ItemBOM pib = null;
					// Get BOM fot parent item
					if (associationsLevels.PerentAssociationLevel == Vaultenums.AssociationLevels.OneLevel)
					{
						pib = VPCCore.Connection.WebServiceManager.ItemService.GetItemBOMByItemIdAndDate(vdfEntity.EntityIterationId, DateTime.Today, BOMTyp.BOMTypPrimary, BOMViewEditOptions.BOMViewEditOptsUseLatestRelIfNoWIP | BOMViewEditOptions.BOMViewEditOptsSupersede);
					}
					else if (associationsLevels.PerentAssociationLevel == Vaultenums.AssociationLevels.AllLevels)
					{
						pib = VPCCore.Connection.WebServiceManager.ItemService.GetItemBOMByItemIdAndDate(vdfEntity.EntityIterationId, DateTime.Today, BOMTyp.BOMTypPrimary, BOMViewEditOptions.BOMViewEditOptsOnlyCurrentRev | BOMViewEditOptions.BOMViewEditOptsSuppression);
					}

					if (pib != null)
					{
						var parentItems = pib.ItemAssocArray;
						if (parentItems == null) { }
						else
							parentItems.ToList().ForEach(ia => { if (!tmp.Exists(id => id.Equals(ia.ParItemID))) { tmp.Add(ia.ParItemID); } });
					}
				}

				// Get item entity taking into account the associations
				if (tmp.Any())
				{
					var items = VPCCore.Connection.ItemManager.GetItemsByIterationId(tmp);
					if (items != null && items.Any())
					{
						foreach (var fi in items)
						{
							// An item is added only if no entry with the same iteration id is
							// already in the result; for example, ids [10, 11, 10] give entries
							// for 10 and 11 only.
							if (!retval.Exists(e => e.VdfEntity.EntityIterationId.Equals(fi.Value.EntityIterationId)))
							{
								retval.Add(new EntityItem(fi.Value));
							}
						}
					}
				}

				return retval;
			}
			catch (Exception ex)
			{
				string errMsg = string.Format(Resources.ErrorAcquireItemsFromFile, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
				if (vdfEntity != null && !string.IsNullOrWhiteSpace(vdfEntity.EntityName)) errMsg += string.Format(" '{0}'.", vdfEntity.EntityName);
				errMsg += string.Format(". {0}", ex.Message);
				throw new Exception(errMsg);
			}
		}

		/// <summary>
		/// Finds the files linked to several items at once and pairs each file with the item it
		/// came from, using the link types selected by itemFileLinkTypOptions.
		/// </summary>
		public List<EntityItem> GetItemFileAssociations(List<EntityItem> sourceEntities, ItemFileLnkTypOpt itemFileLinkTypOptions)
		{
			List<EntityItem> retval = [];
			List<File> files = [];
			try
			{
				// An empty source list returns at once; a null list is not checked here.
				if (sourceEntities.Count == 0) return [];

				// Item iteration ids from all sources are sent in one request, and ParItemId on
				// each returned association is later used to find the matching source.
				long[] ids = sourceEntities.Select(ei => ei.IterationId).ToArray();
				var itemFileAssociations = VPCCore.Connection.WebServiceManager.ItemService.GetItemFileAssociationsByItemIds(ids, itemFileLinkTypOptions);
				if (itemFileAssociations == null || itemFileAssociations.Length == 0) return [];

				// File ids are sorted by link type only for the fetch; the loop below still walks
				// the associations in server order.
				long[] fileIDs = itemFileAssociations.OrderBy(a => a.Typ).Select(t => t.CldFileId).ToArray();
				if (!fileIDs.Any()) return [];

				files = [.. VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByIds(fileIDs)];
				foreach (var itemFileAssociation in itemFileAssociations)
				{
					EntityItem retvalAdd;
					// A file is matched by iteration id and its owning source by ParItemId; an
					// association with either side missing produces no entry.
					var f = files.FirstOrDefault(f => f.Id.Equals(itemFileAssociation.CldFileId));
					var itemSourceEntity = sourceEntities.FirstOrDefault(e => e.IterationId.Equals(itemFileAssociation.ParItemId));
					var FileItemLink = itemFileAssociation.Typ;

					if (f != null && itemSourceEntity != null)
					{
						VPCCore.VPLogger.Log($"The association '{f.Name}' (Version: [{f.VerNum}], Iteration ID: [{f.Id}], Master ID [{f.MasterId}]) was obtained from the entity '{itemSourceEntity.Name}' on the file item link '{FileItemLink.ToItemFileLinkByItemFileLnkTypValue()}'.", TraceLevel.Verbose);
						// The file iteration is wrapped with the source item as its parent entity,
						// and the Vault link type is turned into the ItemFileLinks value used
						// across the publisher.
						retvalAdd = new EntityItem(new FileIteration(VPCCore.Connection, f), itemSourceEntity.VdfEntity) { ItemFileLink = FileItemLink.ToItemFileLinkByItemFileLnkTypValue() };
						// Entries are unique by iteration id plus link type, so the same file
						// linked as primary and as secondary gives two entries, while a file
						// linked twice with the same link type gives one.
						if (!retval.Exists(ei => ei.IterationId.Equals(retvalAdd.IterationId) && ei.ItemFileLink.Equals(FileItemLink.ToItemFileLinkByItemFileLnkTypValue())))
						{
							retval.Add(retvalAdd);
						}
					}
				}
				return retval;
			}
			catch (Exception)
			{
				throw new Exception();
			}
		}

		/// <summary>
		/// Lists the attachments of several items as file entities, each tagged with the Attachment
		/// link and parented to the item that owns it.
		/// </summary>
		public List<EntityItem> GetItemAttachments(List<EntityItem> sourceEntities)
		{
			List<EntityItem> retval = [];
			List<File> files = [];
			try
			{
				if (sourceEntities.Count == 0) return [];

				long[] ids = sourceEntities.Select(ei => ei.IterationId).ToArray();
				var attachments = VPCCore.Connection.WebServiceManager.ItemService.GetAttachmentsByItemIds(ids);
				if (attachments == null || attachments.Length == 0) return [];

				// Work starts only if the first attachment record has an array; later records with
				// a null array are treated as empty.
				if (attachments[0]?.AttmtArray != null)
				{
					// Distinct file ids across all items are collected into a set so the document
					// service is called once for all of them.
					var fileIds = attachments.SelectMany(attachment => { return from t in attachment.AttmtArray ?? Array.Empty<Attmt>() select t.FileId; }).ToHashSet();
					if (fileIds.Any())
					{
						files = [.. VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByIds([.. fileIds])];
					}

					// One entry is produced per attachment record, not per distinct file, so a
					// file attached to two items appears twice, each time with its own parent
					// item.
					foreach (var attachment in attachments)
					{
						foreach (var attmt in attachment.AttmtArray ?? Array.Empty<Attmt>())
						{
							var f = files.FirstOrDefault(f => f.Id.Equals(attmt.FileId));
							// The owning source is found by matching the attachment's ItemId
							// against the source iteration ids.
							var e = sourceEntities.FirstOrDefault(e => e.IterationId.Equals(attachment.ItemId));

							retval.Add(new EntityItem(new FileIteration(VPCCore.Connection, f), e.VdfEntity) { ItemFileLink = Vaultenums.ItemFileLinks.Attachment });
						}
					}
				}

				return retval;
			}
			catch (Exception)
			{
				throw new Exception();
			}
		}

		/// <summary>
		/// Single-item version of GetItemFileAssociations that returns one entry per fetched file,
		/// tagged with the file's link type and parented to vdfEntity.
		/// </summary>
		public List<EntityItem> GetAssociationEntityItemsByItemVdfEntity(IEntity vdfEntity, ItemFileLnkTypOpt itemFileLinkTypOptions)
		{
			List<EntityItem> retval = [];
			List<File> files = [];
			try
			{
				if (VPCCore == null) throw new Exception(Resources.ObjectVaultPublisherConfigurationCoreIsNull);
				if (vdfEntity == null) throw new Exception(Resources.ItemsIsNull);
				if (vdfEntity.EntityIterationId < 0) throw new Exception(Resources.TheItemIdIsNotValidItMustBeGreaterThan);

				var itemFileAssociations = VPCCore.Connection.WebServiceManager.ItemService.GetItemFileAssociationsByItemIds([vdfEntity.EntityIterationId], itemFileLinkTypOptions);
				if (itemFileAssociations == null || itemFileAssociations.Length == 0) return [];
				// Association order is sorted by link type before the files are requested.
				var fileIDs = itemFileAssociations.OrderBy(a => a.Typ).Select(t => t.CldFileId).ToList();
				if (fileIDs.Any())
				{
					files = [.. VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByIds([.. fileIDs])];
				}

				// The loop walks the returned files rather than the associations, so a file linked
				// under several link types still yields one entry.
				if (files.Any())
				{
					foreach (var file in files)
					{
						// The link type comes from the first association whose child file id
						// equals this file's id.
						var linkType = itemFileAssociations.FirstOrDefault(s => s.CldFileId.Equals(file.Id)).Typ;
						VPCCore.VPLogger.Log($"The association '{file.Name}' (Version: [{file.VerNum}], Iteration ID: [{file.Id}], Master ID [{file.MasterId}]) was obtained from the entity '{vdfEntity.EntityName}' on the file item link '{linkType.ToItemFileLinkByItemFileLnkTypValue()}'.", TraceLevel.Verbose);
						retval.Add(new EntityItem(new FileIteration(VPCCore.Connection, file), vdfEntity) { ItemFileLink = linkType.ToItemFileLinkByItemFileLnkTypValue() });
					}
				}

				return retval;
			}
			catch (Exception ex)
			{
				string errMsg = String.Format(Resources.ErrorGettingAssociatedAilesByItem, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
				if (vdfEntity != null && !String.IsNullOrWhiteSpace(vdfEntity.EntityName)) errMsg += String.Format(" '{0}'.", vdfEntity.EntityName);
				errMsg += String.Format(". {0}", ex.Message);
				throw new Exception(errMsg);
			}
		}

		/// <summary>
		/// Returns the attachments of one item as file entities tagged Attachment and parented to
		/// vdfEntity.
		/// </summary>
		public List<EntityItem> GetAttachmentEntityItemsByItemVdfEntity(IEntity vdfEntity)
		{
			List<EntityItem> retval = [];
			List<File> files = [];
			try
			{
				if (VPCCore == null) throw new Exception(Resources.ObjectVaultPublisherConfigurationCoreIsNull);
				if (vdfEntity == null) throw new Exception(Resources.ItemsIsNull);
				if (vdfEntity.EntityIterationId < 0) throw new Exception(Resources.TheItemIdIsNotValidItMustBeGreaterThan);

				var attachments = VPCCore.Connection.WebServiceManager.ItemService.GetAttachmentsByItemIds([vdfEntity.EntityIterationId]);
				if (attachments == null || attachments.Length == 0) return [];
				// Only the first record is read because the request holds a single item id.
				if (attachments[0] != null && attachments[0].AttmtArray != null)
				{
					List<long> fileIds = [];
					// File ids are deduplicated so each attached file is fetched and wrapped once.
					foreach (var attmt in attachments[0].AttmtArray)
					{
						if (!fileIds.Contains(attmt.FileId))
						{
							fileIds.Add(attmt.FileId);
						}
					}

					if (fileIds.Any())
					{
						files = [.. VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByIds([.. fileIds])];
					}

					foreach (var file in files)
					{
						retval.Add(new EntityItem(new FileIteration(VPCCore.Connection, file), vdfEntity) { ItemFileLink = Vaultenums.ItemFileLinks.Attachment });
					}
				}

				return retval;
			}
			catch (Exception ex)
			{
				string errMsg = String.Format(Resources.ErrorGettingAttachmentFilesByItem, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
				if (vdfEntity != null && !String.IsNullOrWhiteSpace(vdfEntity.EntityName)) errMsg += String.Format(" '{0}'.", vdfEntity.EntityName);
				errMsg += String.Format(". {0}", ex.Message);
				throw new Exception(errMsg);
			}
		}

		/// <summary>
		/// Gets the published entity item by source entity and vault full file name.
		/// </summary>
		/// <param name="pr"></param>
		/// <param name="vaultFullFileName"></param>
		/// <returns></returns>
		public EntityItem GetEntityItemByFullFileName(PublishingRequest pr, string vaultFullFileName)
		{
			try
			{
				EntityItem retval = null;
				// Without a publish-into-Vault configuration there is nothing attached, so null is
				// returned.
				if (pr.PublishingSettingConfig.PublishingIntoVaultConfig == null) return retval;
				switch (pr.PublishingSettingConfig.PublishingIntoVaultConfig.PublishToVaultItemAttachmentsType)
				{
					// DoNotAttached leaves the result null.
					case Vaultenums.PublishToVaultItemAttachmentsTypes.DoNotAttached:
						break;
					case Vaultenums.PublishToVaultItemAttachmentsTypes.Attachment:
						retval = GetPublishedEntityItemBySourceEntityAttachment(pr, vaultFullFileName, Vaultenums.ItemFileLinks.Attachment);
						break;
					// Any other attachment type throws, and the catch below wraps that error in
					// the general message built from the setting configuration.
					default:
						throw new ArgumentOutOfRangeException(string.Format(Resources.TypeOfLinkAnitemToFileIsNotSupported, pr.SourceEntityItem));
				}
				return retval;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.ErrorObtainingFileEntityByConfiguration,
					this.GetType().Name,
					MethodBase.GetCurrentMethod().Name,
					pr.PublishingSettingConfig, ex.Message));
			}
		}

		/// <summary>
		/// Gets the published entity item by the type of link for the source entity.
		/// </summary>
		/// <param name="pr">An instance of publishing request object.</param>
		/// <param name="vaultFullFileName">The full file name in vault.</param>
		/// <param name="itemFileLinks">An instance of <see cref="Vaultenums.ItemFileLinks"/>.</param>
		/// <returns></returns>
		/// <exception cref="Exception"></exception>
		private EntityItem GetPublishedEntityItemBySourceEntityAttachment(PublishingRequest pr, string vaultFullFileName, Vaultenums.ItemFileLinks itemFileLinks)
		{
			// Finds, among the attachments of the request's source item, the one whose file name
			// matches the file name part of vaultFullFileName.
			try
			{
				EntityItem retval = null;
				// Get the associations from item
				var vaultFileName = System.IO.Path.GetFileName(vaultFullFileName);
				// Names are compared without regard to case, and when several attachments match,
				// the last one visited is returned.
				GetNativeEntityItemsByItemFileLink(pr.SourceEntityItem, itemFileLinks)?.ForEach(ei =>
				{
					if (ei.VdfEntity.EntityName.Equals(vaultFileName, StringComparison.OrdinalIgnoreCase))
					{
						retval = ei;
					}
				});
				return retval;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.ErrorObtainingAssociationsToSourceItem,
					this.GetType().Name,
					MethodBase.GetCurrentMethod().Name,
					pr.SourceEntityItem, ex.Message));
			}
		}

		///<summary>
		///Gets native entity items by link type from published item entity.
		///</summary>
		///<param name="publishedEntityItem">A published item entity.</param>
		///<param name="itemFileLink">A item file link.</param>
		///<returns>A generic lists of <see cref="EntityItem"/>.</returns>
		public List<EntityItem> GetNativeEntityItemsByItemFileLink(EntityItem publishedEntityItem, Vaultenums.ItemFileLinks itemFileLink)
		{
			List<EntityItem> retval = [];
			List<File> nativeFiles = [];
			try
			{
				switch (itemFileLink)
				{
					// The six native link types share one lookup that converts the link into Vault
					// link options.
					case Vaultenums.ItemFileLinks.Primary:
					case Vaultenums.ItemFileLinks.PrimarySub:
					case Vaultenums.ItemFileLinks.Secondary:
					case Vaultenums.ItemFileLinks.SecondarySub:
					case Vaultenums.ItemFileLinks.StandardComponent:
					case Vaultenums.ItemFileLinks.Tertiary:
						nativeFiles = GetNativesFiles(publishedEntityItem, itemFileLink);
						break;
					// Attachments use a separate service call because they are not item-file
					// associations.
					case Vaultenums.ItemFileLinks.Attachment:
						nativeFiles = GetAttachmentFiles(publishedEntityItem);
						break;
				}

				foreach (var file in nativeFiles)
				{
					IEntity itemVdfEntity = new FileIteration(VPCCore.Connection, file);
					retval.Add(new EntityItem(itemVdfEntity, publishedEntityItem.VdfEntity));
				}

				return retval;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.IsNotPossibleObtainNativeFilesFromItemByLink,
				this.GetType().Name,
				MethodBase.GetCurrentMethod().Name,
				publishedEntityItem.VdfEntity.EntityName,
				itemFileLink.GetDescription(), ex.Message));
			}
		}

		/// <summary>
		/// Get native files from item according to link type.
		/// </summary>
		/// <param name="publishedEntityItem">A published item entity.</param>
		/// <param name="itemFileLink">A item file link type.</param>
		/// <returns>A generic list of <see cref="File"/>.</returns>
		/// <exception cref="Exception"></exception>
		private List<File> GetNativesFiles(EntityItem publishedEntityItem, Vaultenums.ItemFileLinks itemFileLink)
		{
			List<File> retval = [];
			try
			{
				Item[] itemRevision = VPCCore.Connection.WebServiceManager.ItemService.GetItemsByIds([publishedEntityItem.VdfEntity.EntityIterationId]);
				if (itemRevision == null || itemRevision.Length == 0) return [];
				// Only the first returned item is used; its Id is the one sent to the association
				// request.
				Item pubItem = itemRevision.First();

				// The publisher's link enum is converted to Vault link options before the request.
				ItemFileLnkTypOpt itemFileLinkTypOptions = itemFileLink.ToItemFileLnkTypOpt();
				var itemAssociations = VPCCore.Connection.WebServiceManager.ItemService.GetItemFileAssociationsByItemIds([pubItem.Id], itemFileLinkTypOptions);
				if (itemAssociations == null || itemAssociations.Length == 0) return [];

				List<long> ids = [];
				for (int i = 0; i < itemAssociations.Length; i++)
				{
					ids.Add(itemAssociations[i].CldFileId);
				}

				if (!ids.Any()) return [];

				retval = [.. VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByIds(ids.ToArray())];

				return retval;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.IsNotPossibleObtainNativeFilesFromItemByLink,
				this.GetType().Name,
				MethodBase.GetCurrentMethod().Name,
				publishedEntityItem.VdfEntity.EntityName,
				itemFileLink.GetDescription(), ex.Message));
			}
		}

		/// <summary>
		/// Gets all attachments files from item.
		/// </summary>
		/// <param name="publishedEntityItem">A published item entity.</param>
		/// <returns>A generic list of <see cref="File"/>.</returns>
		/// <exception cref="Exception"></exception>
		private List<File> GetAttachmentFiles(EntityItem publishedEntityItem)
		{
			List<File> retval = [];
			List<long> ids = [];
			try
			{
				var attachments = VPCCore.Connection.WebServiceManager.ItemService.GetAttachmentsByItemIds([publishedEntityItem.VdfEntity.EntityIterationId]);
				if (attachments != null && attachments.Length != 0 && attachments[0] != null && attachments[0].AttmtArray != null)
				{
					foreach (var attmt in attachments[0].AttmtArray)
					{
						// Duplicate attachment file ids are skipped, so each file is fetched once.
						if (!ids.Contains(attmt.FileId)) ids.Add(attmt.FileId);
					}

					if (ids.Any()) retval = [.. VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByIds([.. ids])];
				}

				return retval;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.IsNotPossibleObtainAttachmentFilesFromItem,
				this.GetType().Name,
				MethodBase.GetCurrentMethod().Name,
				publishedEntityItem.VdfEntity.EntityName, ex.Message));
			}
		}

		/// <summary>
		/// Gets the last item entity revision. Source entity cannot be null
		/// </summary>
		/// <param name="sourceEntity"></param>
		/// <returns></returns>
		/// <exception cref="Exception"></exception>
		internal EntityItem GetLastItemEntityRevision(EntityItem sourceEntity)
		{
			try
			{
				// If the history request returns null, the source entity itself is returned
				// unchanged.
				EntityItem retval = sourceEntity;

				VPCCore.VPLogger.Log(string.Format(Resources.TryingToGetTheLatestVersionOfItem, sourceEntity.EntityInfo), TraceLevel.Verbose);
				// History is read by master id across all history types, so every iteration of
				// every revision is a candidate.
				var itemHistories = VPCCore.Connection.WebServiceManager.ItemService.GetItemHistoryByItemMasterId(sourceEntity.VdfEntity.EntityMasterId, ItemHistoryTyp.ItemHistoryTypAll);
				if (itemHistories != null)
				{
					// The revision label is matched without regard to case, then the highest
					// VerNum wins.
					var lastItem = itemHistories.Where(i => i.RevNum.Equals(sourceEntity.RevisionIndex, StringComparison.InvariantCultureIgnoreCase)).OrderByDescending(o => o.VerNum).ToList().FirstOrDefault();
					retval = new EntityItem(new ItemRevision(VPCCore.Connection, lastItem));
				}

				VPCCore.VPLogger.Log(string.Format(Resources.TheLastVersionItemForPublicationIs, retval.EntityInfo), TraceLevel.Verbose);
				return retval;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.ErrorObtainingLastVersionItemInRevision,
					this.GetType().Name,
					MethodBase.GetCurrentMethod().Name,
					sourceEntity, sourceEntity.RevisionIndex, ex.Message));
			}
		}

		/// <summary>
		/// Returns an entity item according to an entity id.
		/// </summary>
		/// <param name="entityId">Item iteration Id.</param>
		/// <returns>A entity intem.</returns>
		/// <exception cref="Exception"></exception>
		internal EntityItem GetEntityItemByEntityId(long entityId)
		{
			EntityItem retval = null;
			try
			{
				if (VPCCore == null) throw new Exception(Resources.ObjectVaultPublisherConfigurationCoreIsNull);
				// Only negative ids are rejected; zero is passed on to the service.
				if (entityId < 0) throw new Exception(Resources.TheFileIdIsNotValidItMustBeGreaterThan0);

				Item[] items = VPCCore.Connection.WebServiceManager.ItemService.GetItemsByIds([entityId]);
				if (items == null) throw new Exception(string.Format(Resources.ItIsNotPossibleToGetItemByIterationId, entityId));
				// When several items come back, only the first is used.
				var item = items.FirstOrDefault();
				var itemRevision = new ItemRevision(VPCCore.Connection, item);
				if (itemRevision == null) throw new Exception(string.Format(Resources.ItIsNotPossibleToGetVdfEntityByIterationId, entityId));
				retval = new EntityItem(itemRevision);
				VPCCore.VPLogger.Log(string.Format("{0} {1}.", Resources.Getting, retval.EntityInfo), TraceLevel.Verbose);
				return retval;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.IsNotPossibleObtainItemByIterationId,
					this.GetType().Name,
					MethodBase.GetCurrentMethod().Name,
					entityId, ex.Message));
			}
		}

		/// <summary>
		/// Attaches the files published into vault to the items of the published file and applies the item security when configured.
		/// </summary>
		/// <param name="publishingRequest"></param>
		/// <param name="sourceEntity"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="Exception"></exception>
		public List<PublishFile> SetFilesAsItemAttachment(PublishingRequest publishingRequest, EntityItem sourceEntity, out string message)
		{
			List<PublishFile> retval;
			message = string.Empty;
			string msgTemp = string.Empty;
			try
			{
				retval = [];
				if (VPCCore == null) throw new ArgumentNullException(Resources.ObjectVaultPublisherConfigurationCoreIsNull);
				if (sourceEntity == null) throw new ArgumentNullException(Resources.SourceEntityIsNull);
				// Without a publish-into-Vault configuration nothing is attached and an empty list
				// is returned.
				if (publishingRequest.PublishingSettingConfig.PublishingIntoVaultConfig == null) return retval;

				// The file's linked items are used; if the file has none, GetItemsByFile falls
				// back to sourceEntity, so the body runs at least once.
				GetItemsByFile(publishingRequest.PublishingEntityItem.VdfEntity, sourceEntity).ForEach(ei =>
				{
					// Obtener los ficheros de publicación del contexto. Solo los que se publicaron con destino a vault
					retval = publishingRequest.PublishedFiles.Where(p => p.TargetType == Vaultenums.PublishingTargetTypes.PublishingIntoVault).ToList();

					// Añadir los publicados como item
					AddFileAsItemAttach(ei, retval);
				});

				// Gestionar la seguridad de los ficheros asociados por el item según la configuración del item.
				if (publishingRequest.PublishingSettingConfig.PublishingIntoVaultConfig.SetItemPermissionsOnPublishedFile.EnableSecurityFilesOfItems)
					SetACLForAttachFilesByItemPermition(sourceEntity, ref retval);

				// Return
				message = msgTemp.Trim();
				return retval;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Adds files as item attachments. In cases where it is not possible to report that it was impossible to do so, an exception is thrown with the corresponding icon and a description of the problem.
		/// </summary>
		/// <param name="sourceEntity"></param>
		/// <param name="publishedFiles"></param>
		/// <exception cref="Exception"></exception>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		private void AddFileAsItemAttach(EntityItem sourceEntity, List<PublishFile> publishedFiles)
		{
			Item[] item = null;
			bool isUpdateAndCommitItem = false;
			try
			{
				// Current attachments are read from the item's iteration id before the edit
				// starts; any attachment sharing a master id with a published file is dropped
				// here, so the old version is replaced rather than kept next to the new one.
				List<Attmt> iAts = GetItemattachmentsWithoutPublishedFiles(sourceEntity, publishedFiles);
				// EditItems opens the revision for editing, which must happen before the
				// attachments can be changed.
				item = VPCCore.Connection.WebServiceManager.ItemService.EditItems([((ItemRevision)sourceEntity.VdfEntity).RevisionID]);
				var it = item?.FirstOrDefault();
				if (it == null) return;
				foreach (var f in publishedFiles)
				{
					// Each published file is attached by its iteration id and left unpinned.
					Attmt attmt = new()
					{
						FileId = f.PublishedFile.VdfEntity.EntityIterationId,
						Pin = false
					};
					iAts.Add(attmt);
					VPCCore.VPLogger.Log($"Add published file {f.PublishedFile} as attachment to item '{it.ItemNum}'.", TraceLevel.Verbose);
				}
				VPCCore.VPLogger.Log($"Update attachmets for item '{it.ItemNum}'.", TraceLevel.Verbose);
				// UpdateAttachments sets the whole attachment list, which is why the kept current
				// attachments must be in iAts.
				VPCCore.Connection.WebServiceManager.ItemService.UpdateAttachments(it.RevId, [.. iAts]);
				VPCCore.VPLogger.Log($"Commit item '{it.ItemNum}'.", TraceLevel.Verbose);
				// The edit is committed only after the attachments are set; the flag below records
				// that the commit returned.
				VPCCore.Connection.WebServiceManager.ItemService.UpdateAndCommitItems([it]);
				isUpdateAndCommitItem = true;
			}
			catch (Exception ex)
			{
				string errMsg = string.Format(Resources.ErrorAttachingFile, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
				if (sourceEntity != null) errMsg += string.Format(Resources.ToItem, sourceEntity);
				errMsg += string.Format(".\r\n{0}", ex.Message);
				throw new Exception(errMsg);
			}
			finally
			{
				// Until the commit has returned, the edit is undone for every item returned by
				// EditItems, including when the method left early because the first item was null.
				if (!isUpdateAndCommitItem)
				{
					if (item != null && item.Any())
					{
						List<long> ids = [];
						item.ToList().ForEach(e => ids.Add(e.Id));
						VPCCore.Connection.WebServiceManager.ItemService.UndoEditItems([.. ids]);
					}
				}
			}
		}

		/// <summary>
		/// Gets a attachments list without files published. If it not possible, an exception is thrown with the corresponding icon and a description of the problem.
		/// </summary>
		/// <param name="sourceEntity"></param>
		/// <param name="publishedFiles"></param>
		/// <returns></returns>
		/// <exception cref="Exception"></exception>
		internal List<Attmt> GetItemattachmentsWithoutPublishedFiles(EntityItem sourceEntity, List<PublishFile> publishedFiles)
		{
			try
			{
				List<Attmt> retValAttachments = [];
				List<Attmt> currentAttachments = [];

				VPCCore.VPLogger.Log($"Get attachments for '{sourceEntity.VdfEntity.EntityName}'...", TraceLevel.Verbose);

				var attachments = VPCCore.Connection.WebServiceManager.ItemService.GetAttachmentsByItemIds([sourceEntity.VdfEntity.EntityIterationId]);
				// A null response means no attachments, so an empty list is returned.
				if (attachments == null) return retValAttachments;

				List<long> fsIds = [];
				// Get current attachments current
				foreach (var attachment in attachments)
				{
					if (attachment.AttmtArray != null)
					{
						foreach (var at in attachment.AttmtArray)
						{
							fsIds.Add(at.FileId);
							currentAttachments.Add(at);
						}
					}
				}

				// Get as File objects
				if (!fsIds.Any()) return retValAttachments;
				// The attached versions are fetched so each file matches its attachment by id;
				// the master id comparison in IsAttachmentaddable holds for any version.
				var files = VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByIds([.. fsIds]);
				if (files == null) return retValAttachments;
				foreach (var file in files)
				{
					if (IsAttachmentaddable(file, publishedFiles))
					{
						// Each kept file is mapped back to its original Attmt record so that pin
						// settings and other fields are passed on unchanged.
						var attm = currentAttachments.Find(a => a.FileId.Equals(file.Id));
						if (attm != null) retValAttachments.Add(attm);
					}
				}

				return retValAttachments;
			}
			catch (Exception ex)
			{
				string errMsg = string.Format(Resources.IsNotPossibleGetAttachments, this.GetType().Name, MethodBase.GetCurrentMethod().Name);
				if (sourceEntity != null) errMsg += string.Format(Resources.ByItem, sourceEntity);
				errMsg += string.Format(".\r\n{0}", ex.Message);
				throw new Exception(errMsg);
			}
		}

		/// <summary>
		/// Tests if a file can be added as a attachment with respect to a list of publication files. Return true if the file can be added. Otherwise, false.
		/// </summary>
		/// <param name="file"></param>
		/// <param name="publishedFiles"></param>
		/// <returns></returns>
		/// <exception cref="Exception"></exception>
		private bool IsAttachmentaddable(File file, List<PublishFile> publishedFiles)
		{
			bool retval = true;
			// A null file is an error here, while a null publishedFiles means nothing is excluded.
			if (file == null) throw new Exception(Resources.FileIsNullErrorTestingIfTheAttachmentIsAddable);
			if (publishedFiles == null) return retval;
			if (publishedFiles.Exists(f => f.PublishedFile.VdfEntity.EntityMasterId.Equals(file.MasterId)))
				retval = false;
			return retval;
		}

		/// <summary>
		/// Sets the files as attachments with the security by item. If it not possible, an exception is thrown with the corresponding icon and a description of the problem.
		/// </summary>
		/// <param name="sourceItem"></param>
		/// <param name="publishFiles"></param>
		private void SetACLForAttachFilesByItemPermition(EntityItem sourceItem, ref List<PublishFile> publishFiles)
		{
			List<ACE> acesTemplate = [];
			try
			{
				if (sourceItem == null || publishFiles == null) return;
				// Only ItemRevision entities are handled; any other entity type is left without
				// changes.
				if (sourceItem.VdfEntity is ItemRevision item)
				{
					// The item's lifecycle state decides the mode: with item-to-file security off
					// or separate, no ACL is copied.
					var lifeCycleDefinition = VPCCore.Connection.WebServiceManager.LifeCycleService.GetLifeCycleStatesByIds([((Item)item).LfCycStateId]).FirstOrDefault();
					if (lifeCycleDefinition.ItemFileSecMode == ItemToFileSecurityModeEnum.ItemToFileSecurityOff || lifeCycleDefinition.ItemFileSecMode == ItemToFileSecurityModeEnum.ItemToFileSecuritySeparate)
					{
						return;
					}

					List<long> masterIds = GetMasterIdsByPublishedFiles(publishFiles);

					VPCCore.VPLogger.Log($"Set file permissions by item '{sourceItem.Name}'...", TraceLevel.Verbose);
					// Get item permissions
					VPCCore.VPLogger.Log($"Get item permissions.", TraceLevel.Verbose);
					// Security is read by the item's master id, and the system ACL id of the first
					// entry is applied to every published file master with Trust behavior.
					var eas = VPCCore.Connection.WebServiceManager.SecurityService.GetEntACLsByEntityIds([sourceItem.VdfEntity.EntityMasterId]);
					// Set permission to files
					VPCCore.VPLogger.Log($"Set permission to files.", TraceLevel.Verbose);
					VPCCore.Connection.WebServiceManager.SecurityService.SetSystemACLs([.. masterIds], eas.EntACLArray[0].SysACLId, SysAclBeh.SysAclBehTrust);
					// Get file entity model
					foreach (var ei in VPCCore.FileServices.GetFileEntityByEntityIds(masterIds, Vaultenums.FileIdTypes.MasterId))
					{
						// Matching is by master id; a reloaded file with no match in the list is
						// ignored.
						int i = publishFiles.FindIndex(f => f.PublishedFile.VdfEntity.EntityMasterId.Equals(ei.VdfEntity.EntityMasterId));
						if (i >= 0) publishFiles[i].PublishedFile = ei;
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.ErrorSettingAclForAttachedFileByItemPermition, this.GetType().Name, MethodBase.GetCurrentMethod().Name) + string.Format(".\r\n{0}", ex.Message));
			}
		}

		/// <summary>
		/// Gets a list of master ids for the file published.
		/// </summary>
		/// <param name="publishFiles"></param>
		/// <returns></returns>
		private List<long> GetMasterIdsByPublishedFiles(List<PublishFile> publishFiles)
		{
			List<long> retval = [];
			publishFiles.ForEach(pf => retval.Add(pf.PublishedFile.VdfEntity.EntityMasterId));
			return retval;
		}

		/// <summary>
		/// Detach attachments from items. Returns true if attachment was detach. Otherwise, false.
		/// </summary>
		public bool DetachFileAttachmetsFromItems(Item[] items)
		{
			bool retval = false;
			try
			{
				if (items == null) return retval;

				foreach (var item in items)
				{
					IEntity iEntRev = new ItemRevision(VPCCore.Connection, item);
					// AnyChanged is reset at the start of each item, so the value returned at the
					// end reflects the last item processed.
					AnyChanged = false;

					string intLifeCycleStatus = GetLifeCycleStatusName(item.LfCyc.LfCycDefId, item.LfCyc.LfCycStateId);
					// A blank state name ends the whole call and returns false, so any later items
					// are skipped.
					if (string.IsNullOrWhiteSpace(intLifeCycleStatus)) return retval;

					// Passing null keeps every current attachment, giving the full list that
					// detach decisions are removed from.
					List<Attmt> attms = GetItemattachmentsWithoutPublishedFiles(new EntityItem(iEntRev), null);
					if (attms.Any())
					{
						List<EntityItem> files = GetAttachmentEntityItemsByItemVdfEntity(iEntRev);
						if (files.Any())
						{
							// Module configurations are read from the item entity type
							// configuration; First throws if no item entity type is configured.
							var et_item = VPCCore.Config.EntityTypesConfigs.First(e => e.EntityClassId.Equals(Vaultenums.EntityClassIds.Item));
							foreach (Vaultenums.PublishModuleTypes publishModule in Enum.GetValues(typeof(Vaultenums.PublishModuleTypes)))
							{
								// Early exit to ignore certain module types
								if (publishModule.Equals(Vaultenums.PublishModuleTypes.NA) || publishModule.Equals(Vaultenums.PublishModuleTypes.UpdateVisualization)) continue;

								var configs = et_item.GetBaseEntityConfigsByPublishingModule(VPCCore, publishModule);
								foreach (var config in configs)
								{
									if (config.PublishingIntoVaultConfig == null) continue;

									// Si la configuración del módulo para más adelante tiene la posibilidad de eliminar el fichero, no hay que incluirlo como pubicación.
									List<string> intMatrix = Common.SeparateStringToList(config.PublishingIntoVaultConfig.DetachAttachmentOnTransitions);
									if (config.PublishingIntoVaultConfig.EnableDetachAttachmentOnTransition && !string.IsNullOrWhiteSpace(config.PublishingIntoVaultConfig.DetachAttachmentOnTransitions) && intMatrix.Contains(intLifeCycleStatus.ToLower()))
									{
										// Each matching configuration removes at most one
										// attachment from attms, and later configurations check
										// the shortened list.
										if (IsExistAttachmentToDetach(config, iEntRev, files, attms, out Attmt at))
										{
											if (at != null)
											{
												attms.Remove(at);
												AnyChanged = true;
											}
										}
									}
								}
							}

							// Only a changed item is edited; the remaining attachment list
							// replaces the current one and the item is committed.
							if (AnyChanged)
							{
								var edits = VPCCore.Connection.WebServiceManager.ItemService.EditItems([item.RevId]);
								if (edits != null)
								{
									var editItem = edits.FirstOrDefault();
									VPCCore.Connection.WebServiceManager.ItemService.UpdateAttachments(editItem.RevId, [.. attms]);
									VPCCore.Connection.WebServiceManager.ItemService.UpdateAndCommitItems([editItem]);
								}
							}
						}
					}
				}

				return retval = AnyChanged;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(ex.Message));
			}
		}

		/// <summary>
		/// Determines whether an attachment file exists for removal
		/// </summary>
		/// <param name="pmc">The corresponding module configuration</param>
		/// <param name="item">The Item owner of the attachments.</param>
		/// <param name="files">Attached files to be analyzed</param>
		/// <param name="attms">Attachments files that will remain after check</param>
		/// <param name="attmtForRemove">The attachment to be removed is output.</param>
		/// <returns></returns>
		/// <exception cref="Exception"></exception>
		private bool IsExistAttachmentToDetach(PublishingModuleConfiguration pmc, IEntity item, List<EntityItem> files, List<Attmt> attms, out Attmt attmtForRemove)
		{
			bool retval = false;
			attmtForRemove = null;

			// Get the current attachments
			List<long> attmtIds = [];
			attms.ForEach(a => attmtIds.Add(a.FileId));
			if (!attmtIds.Any()) return retval;
			// Attachment file ids are resolved to File objects so they can be compared by name.
			var attmFileEnt = VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByIds([.. attmtIds]);
			if (attmFileEnt == null) return retval;
			List<File> attmFiles = [.. attmFileEnt];
			// Check file in files
			foreach (EntityItem fileEnt in files)
			{
				string pubFileName;
				EntityItem originalEntityItem = new(item);
				// The item's associated files for this module give the entity used as naming
				// input; with none, this pass finds nothing.
				var pfiles = VPCCore.PublishingEntityServices.GetAssociatedFilesByPublishModule(originalEntityItem.VdfEntity, pmc.PublishModuleType);
				if (pfiles.Any())
				{
					EntityItem ef = pfiles.First();
					// The history entry whose version is one less than the item's is looked up;
					// for version 5 that is version 4. When none exists, the current item is used
					// as naming input.
					var itemPrevRev = VPCCore.Connection.WebServiceManager.ItemService.GetItemHistoryByItemMasterId(item.EntityMasterId, ItemHistoryTyp.ItemHistoryTypAll).ToList().Find(i => i.VerNum.Equals(originalEntityItem.Version - 1));
					EntityItem itemEnt = itemPrevRev == default ? originalEntityItem : new(new ItemRevision(VPCCore.Connection, itemPrevRev));
					List<PublishFile> namings = VPCCore.NamingBuilder.GetPublishingFullFileNames(pmc, ef, itemEnt, null, null, null, null);
					pubFileName = string.Empty;
					if (namings.Any())
					{
						// Only the Vault-targeted naming counts, since that is the file that would
						// have been attached.
						PublishFile pf = namings.Find(p => p.TargetType == Vaultenums.PublishingTargetTypes.PublishingIntoVault);
						if (!string.IsNullOrWhiteSpace(pf.FullFileName))
						{
							// Forward slashes are turned into backslashes before the file name is
							// taken; for example "$/Pub/Part-A.pdf" becomes "Part-A.pdf".
							var intFFN = pf.FullFileName.Replace("/", "\\");
							pubFileName = System.IO.Path.GetFileName(intFFN);
						}
					}

					// If exists in attachments files, remove to attachment.
					if (!string.IsNullOrWhiteSpace(pubFileName) && attmFiles.Exists(s => s.Name.Equals(pubFileName, StringComparison.OrdinalIgnoreCase)))
					{
						File tmpFile = attmFiles.Find(s => s.Name.Equals(pubFileName, StringComparison.OrdinalIgnoreCase));
						attmtForRemove = attms.Find(a => a.FileId.Equals(tmpFile.Id));
						if (attmtForRemove != default) retval = true;
					}
				}
			}

			return retval;
		}

		/// <summary>
		/// Get's the life cycle state name according to an iteration id of item and life cycle state number.
		/// </summary>
		/// <param name="lifeCycleId">Iteration id of item.</param>
		/// <param name="lifeCycleStateId"></param>
		/// <returns></returns>
		internal string GetLifeCycleStatusName(long lifeCycleId, long lifeCycleStateId)
		{
			string retStr = string.Empty;
			LfCycDef lfcd = GetLifeCycleById(lifeCycleId);
			// The error is raised only when the definition has neither states nor transitions.
			if (lfcd.StateArray == null && lfcd.TransArray == null)
				throw new Exception(string.Format(Resources.LifeCycleHaveNotAnyStates, lfcd.Name));

			foreach (var item in lfcd.StateArray)
			{
				// No early exit is taken, so if two states share the id, the later one's name is
				// returned.
				if (item.Id.Equals(lifeCycleStateId)) retStr = item.DispName;
			}

			return retStr.Trim();
		}

		/// <summary>
		/// Returns a life cycle according to a id.
		/// </summary>
		/// <param name="id">The life cycle id.</param>
		/// <returns>A life cycle definition.</returns>
		internal LfCycDef GetLifeCycleById(long id)
		{
			// LifeCycles is overwritten on each call, so it holds the definitions from the most
			// recent lookup.
			LifeCycles = GetLifeCyclesDefs();
			LfCycDef lfCycDef = null;
			foreach (var l in LifeCycles)
			{
				if (l.Id.Equals(id)) lfCycDef = l;
			}
			return lfCycDef;
		}

		/// <summary>
		/// Gets the life cycle definitions
		/// </summary>
		/// <returns></returns>
		private List<LfCycDef> GetLifeCyclesDefs()
		{
			List<LfCycDef> retval = [];
			List<LfCycDef> retVal = [];
			var lfcds = VPCCore.Connection.WebServiceManager.LifeCycleService.GetAllLifeCycleDefinitions();
			if (lfcds != null)
			{
				retVal = [.. lfcds];
			}
			return retVal.OrderBy(o => o.DispName).ToList();
		}
		#endregion

		#region properties
		/// <summary>
		/// Instance state written by GetLifeCycleById.
		/// </summary>
		private List<LfCycDef> LifeCycles { get; set; }
		/// <summary>
		/// Instance state set during the item loop in DetachFileAttachmetsFromItems and returned by
		/// it.
		/// </summary>
		private bool AnyChanged { get; set; }
		#endregion
	}
}
