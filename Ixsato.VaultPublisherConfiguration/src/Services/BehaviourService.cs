/*
 * Loads the Vault category, lifecycle and revision-scheme definitions through the web services
 * into cached lists. It then uses those lists to bring a published file's category, lifecycle,
 * state and revision index in line with a source or publishing entity. RefreshBehavioursColections
 * fills the caches. GetCategories runs first there because it stores LfCycDefs and RevDefInfos,
 * which the lifecycle and revision-scheme builders read. SynchronizePublishedFile resolves each
 * target from the publishing configuration and fills placeholders for missing targets. It then
 * checks the revision scheme and applies the updates in sequence, each one working on the file
 * state returned by the previous update.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Ixsato.ADC.Common4VLT;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;

namespace Ixsato.VaultPublisherConfiguration.Services;

/// <summary>
/// Holds the cached behaviour lists for the connection owned by the PublisherConfigurationCore
/// passed to the base class.
/// </summary>
public class BehaviourService : BaseService
{
	public BehaviourService(PublisherConfigurationCore vpcCore) : base(vpcCore)
	{
		// The caches are filled at construction so that the lookup methods used during
		// synchronization find populated lists.
		this.RefreshBehavioursColections();
	}

	public void RefreshBehavioursColections()
	{
		// Must stay first: GetCategories reloads LfCycDefs and RevDefInfos, and the next two calls
		// build their lists from those properties, so reordering would build from stale or null
		// data.
		this.Categories = this.GetCategories();
		this.VaultLifecycles = this.GetVaultLifecycles();
		this.VaultRevisionSchemes = this.GetVaultRevisionSchemes();
	}

	/// <summary>
	/// File categories are loaded first; for Vault Pro, item categories are merged in by category
	/// ID, so a category available to both classes appears once with Assignment set to Item.
	/// </summary>
	internal List<CategoryItemSettingConfiguration> GetCategories()
	{
		List<CategoryItemSettingConfiguration> retval = new List<CategoryItemSettingConfiguration>();
		// Refreshed here because GetLifeCycles and GetRevisionSchemes, called from
		// GetCategoriesByEntityClassId below, read these values.
		this.LfCycDefs = [.. this.VPCCore.Connection.WebServiceManager.LifeCycleService.GetAllLifeCycleDefinitions()];
		this.RevDefInfos = this.VPCCore.Connection.WebServiceManager.RevisionService.GetAllRevisionDefinitionInfo();
		this.GetCategoriesByEntityClassId(EntityClassIds.File).ForEach(c => retval.Add(c));
		// Item categories are only queried when the administration service reports a Vault Pro
		// installation; otherwise only file categories are returned.
		if (this.VPCCore.AdminService.IsVaultPro)
		{
			this.GetCategoriesByEntityClassId(EntityClassIds.Item).ForEach(ci =>
			                                                               {
				                                                               // On a match, the existing file entry keeps its
				                                                               // LifeCycles and RevisionSchemes; only its
				                                                               // Assignment is overwritten with the item value.
				                                                               CategoryItemSettingConfiguration existingItem = retval.Find(c => c.Category.ID == ci.Category.ID);
				                                                               if (existingItem != null)
				                                                               {
					                                                               existingItem.Assignment = ci.Assignment;
				                                                               }
				                                                               else
				                                                               {
					                                                               retval.Add(ci);
				                                                               }
			                                                               });
		}

		// Sorting uses the Assignment description text rather than the enum value, then the
		// category name within each group.
		return [.. retval.OrderBy(c => c.Assignment.GetDescription()).ThenBy(c => c.Category.Name)];
	}

	/// <summary>
	/// Builds one configuration entry per category available to the given entity class, with the
	/// lifecycles and revision schemes that the category's behaviour configuration assigns.
	/// </summary>
	private List<CategoryItemSettingConfiguration> GetCategoriesByEntityClassId(EntityClassIds entityClassId)
	{
		List<CategoryItemSettingConfiguration> retval = new List<CategoryItemSettingConfiguration>();

		IEnumerable<EntityCategory> availableCategories = this.VPCCore.Connection.CategoryManager.GetAvailableCategories(entityClassId.ToVaultEntityClassId(), true);
		// A null or empty result yields an empty list, not an exception.
		if (availableCategories != null && availableCategories.Any())
		{
			foreach (EntityCategory c in availableCategories)
			{
				// BhvCfgArray position 2 is read as lifecycle behaviours and position 1 as
				// revision-scheme behaviours; a response with fewer than three entries would throw
				// IndexOutOfRangeException.
				CatCfg catCfg = this.VPCCore.Connection.WebServiceManager.CategoryService.GetCategoryConfigurationById(c.ID, ["UserDefinedProperty", "RevisionScheme", "LifeCycle"]);
				CategoryItemSettingConfiguration ci = new CategoryItemSettingConfiguration
				{
					Category = c,
					Assignment = entityClassId,

					LifeCycles = this.GetLifeCycles(catCfg.BhvCfgArray[2].BhvArray),
					RevisionSchemes = this.GetRevisionSchemes(catCfg.BhvCfgArray[1].BhvArray)
				};
				retval.Add(ci);
			}
		}

		return [.. retval.OrderBy(o => o.Category.Name)];
	}

	/// <summary>
	/// Wraps every cached lifecycle definition in a new VaultLifecycle on each call, so the
	/// assignment data set below stays separate per category and separate from VaultLifecycles.
	/// Only the definitions named by a behaviour are returned.
	/// </summary>
	private List<VaultLifecycle> GetLifeCycles(Bhv[] bhvArray)
	{
		List<VaultLifecycle> retval = new List<VaultLifecycle>();
		List<VaultLifecycle> tmp = new List<VaultLifecycle>();

		this.LfCycDefs?.ForEach(lfCycDef =>
		                        {
			                        VaultLifecycle l = new VaultLifecycle
			                        {
				                        LifecycleDefinition = lfCycDef,
				                        LifecycleStates = this.GetLifecycleStates(lfCycDef)
			                        };

			                        tmp.Add(l);
		                        });

		// With no behaviours the category gets an empty lifecycle list.
		if (bhvArray != null)
		{
			foreach (Bhv bhv in bhvArray)
			{
				// Behaviour IDs with no matching definition are skipped; a repeated ID would add
				// the same object twice and append its entity classes again.
				VaultLifecycle vaultLifecycle = tmp.FirstOrDefault(l => l.LifecycleDefinition.Id.Equals(bhv.Id));
				if (vaultLifecycle != null)
				{
					vaultLifecycle.BehaviorAssignmentType = bhv.AssignTyp.ConvertToBehaviorAssignmentTypes();
					// A null EntClassIdArray leaves EntityAssignment unchanged.
					bhv.EntClassIdArray?.ToList().ForEach(e => { vaultLifecycle.EntityAssignment.Add(e.ToEntityClassIdByVaultClassId()); });

					retval.Add(vaultLifecycle);
				}
			}
		}

		// Ordered by assignment type first, then by display name.
		return [.. retval.OrderBy(l => l.BehaviorAssignmentType).ThenBy(l => l.LifecycleDefinition.DispName)];
	}

	/// <summary>
	/// Returns every lifecycle definition without category assignment data;
	/// GetSynchronizedLifecycle and GetSynchronizedLifecycleState look targets up in this list.
	/// </summary>
	private List<VaultLifecycle> GetVaultLifecycles()
	{
		List<VaultLifecycle> retval = new List<VaultLifecycle>();

		this.LfCycDefs?.ForEach(lfCycDef =>
		                        {
			                        VaultLifecycle l = new VaultLifecycle
			                        {
				                        LifecycleDefinition = lfCycDef,
				                        LifecycleStates = this.GetLifecycleStates(lfCycDef)
			                        };

			                        retval.Add(l);
		                        });

		return [.. retval.OrderBy(l => l.LifecycleDefinition.DispName)];
	}

	/// <summary>
	/// Returns an empty list when the definition is null or has no states.
	/// </summary>
	private List<VaultLifecycleState> GetLifecycleStates(LfCycDef lfCycDef)
	{
		List<VaultLifecycleState> retval = new List<VaultLifecycleState>();
		if (lfCycDef?.StateArray != null && lfCycDef.StateArray.Any())
		{
			foreach (LfCycState stateArray in lfCycDef.StateArray)
			{
				retval.Add(new VaultLifecycleState { LifeCycleState = stateArray });
			}
		}

		return [.. retval.OrderBy(l => l.BehaviorAssignmentType)];
	}

	/// <summary>
	/// Same pattern as GetLifeCycles for revision definitions: fresh wrappers per call, filtered
	/// and annotated by the category's behaviours.
	/// </summary>
	private List<VaultRevisionScheme> GetRevisionSchemes(Bhv[] bhvArray)
	{
		List<VaultRevisionScheme> retval = new List<VaultRevisionScheme>();
		List<VaultRevisionScheme> tmp = new List<VaultRevisionScheme>();

		this.RevDefInfos?.RevDefArray?.ToList().ForEach(r =>
		                                                {
			                                                // Each of the primary, secondary and tertiary scheme
			                                                // IDs is resolved through GetRevisionSequence, which
			                                                // never returns null.
			                                                VaultRevisionScheme vrs = new VaultRevisionScheme
			                                                {
				                                                RevisionDefinition = r,
				                                                PrimaryRevision = this.GetRevisionSequence(r.PriSchmId),
				                                                SecondaryRevision = this.GetRevisionSequence(r.SecSchmId),
				                                                TertiaryRevision = this.GetRevisionSequence(r.TerSchmId)
			                                                };
			                                                tmp.Add(vrs);
		                                                });

		// Without behaviours the category gets an empty revision-scheme list.
		if (bhvArray != null)
		{
			foreach (Bhv bhv in bhvArray)
			{
				VaultRevisionScheme vrs = tmp.FirstOrDefault(l => l.RevisionDefinition.Id.Equals(bhv.Id));
				if (vrs != null)
				{
					vrs.BehaviorAssignmentType = bhv.AssignTyp.ConvertToBehaviorAssignmentTypes();
					bhv.EntClassIdArray?.ToList().ForEach(e => { vrs.EntityAssignment.Add(e.ToEntityClassIdByVaultClassId()); });

					retval.Add(vrs);
				}
			}
		}

		return [.. retval.OrderBy(r => r.BehaviorAssignmentType).ThenBy(l => l.RevisionDefinition.DispName)];
	}

	/// <summary>
	/// Always returns a wrapper; a negative ID such as -1, or an ID not found in RevSeqArray,
	/// leaves RevisionSequence unset.
	/// </summary>
	private VaultRevisionSequence GetRevisionSequence(long revisionSequenceId)
	{
		var retval = new VaultRevisionSequence();
		if (revisionSequenceId >= 0)
		{
			RevSeq vaultRevisionSequence = this.RevDefInfos?.RevSeqArray?.ToList().FirstOrDefault(r => r.Id.Equals(revisionSequenceId));
			if (vaultRevisionSequence != null)
			{
				retval.RevisionSequence = vaultRevisionSequence;
			}
		}

		return retval;
	}

	/// <summary>
	/// Returns all revision definitions without category assignment data;
	/// GetSynchronizedRevisionScheme searches this list.
	/// </summary>
	private List<VaultRevisionScheme> GetVaultRevisionSchemes()
	{
		List<VaultRevisionScheme> retval = new List<VaultRevisionScheme>();

		this.RevDefInfos?.RevDefArray?.ToList().ForEach(r =>
		                                                {
			                                                VaultRevisionScheme vrs = new VaultRevisionScheme
			                                                {
				                                                RevisionDefinition = r,
				                                                PrimaryRevision = this.GetRevisionSequence(r.PriSchmId),
				                                                SecondaryRevision = this.GetRevisionSequence(r.SecSchmId),
				                                                TertiaryRevision = this.GetRevisionSequence(r.TerSchmId)
			                                                };
			                                                retval.Add(vrs);
		                                                });

		return [.. retval.OrderBy(l => l.RevisionDefinition.DispName)];
	}

	/// <summary>
	/// Returns null when no category has the ID or the manager returns null. Any failure is
	/// rethrown with the resource message, the ID and the original message text.
	/// </summary>
	internal EntityCategory GetCategoryByEntityClassIdAndId(EntityClassIds entityClassId, long id)
	{
		try
		{
			EntityCategory retval = this.VPCCore.Connection.CategoryManager.GetAvailableCategories(entityClassId.ToVaultEntityClassId(), true)?.ToList().Find(c => c.ID.Equals(id));

			return retval;
		}
		catch (Exception e)
		{
			throw new Exception($"{Resources.ErrorDuringAcquireCategoryId}: {id}. {e.Message}");
		}
	}

	/// <summary>
	/// Each step compares the current PublishedFile with its target, and after an update stores the
	/// returned file so the next comparison sees server state. Example: LifecycleId 5 against
	/// target 7 runs SynchronizeLifeCycle. The state check then reads the new file's StateId, so a
	/// separate state update runs only if it still differs.
	/// </summary>
	public EntityItem SynchronizePublishedFile(PublishFile pf, EntityItem sourceEntityItem, EntityItem publishingEntityItem)
	{
		EntityItem retval = publishingEntityItem;
		SynchronizeInfo synchronizeInfo = this.GetSynchronizeInfo(pf, sourceEntityItem, publishingEntityItem);
		// Throws before any update is made, so a scheme mismatch leaves the published file
		// untouched.
		this.CheckSynchronizable(synchronizeInfo);

		// The category target needs its own null checks because EnsureDefaultValues gives it no
		// placeholder.
		if (synchronizeInfo.SynchronizeCategory?.Category != null && synchronizeInfo.PublishedFile.CategoryId != synchronizeInfo.SynchronizeCategory.Category.ID)
		{
			retval = this.SynchronizeCategory(synchronizeInfo);
			synchronizeInfo.PublishedFile = retval; // to ensure that the next synchronization method uses the latest entity state
		}

		// No null checks here: EnsureDefaultValues guarantees the lifecycle and state targets and
		// their definitions exist.
		if (synchronizeInfo.PublishedFile.LifecycleId != synchronizeInfo.SynchronizeLifecycle.LifecycleDefinition.Id)
		{
			retval = this.SynchronizeLifeCycle(synchronizeInfo);
			synchronizeInfo.PublishedFile = retval;
		}

		if (synchronizeInfo.PublishedFile.StateId != synchronizeInfo.SynchronizeLifecycleState.LifeCycleState.Id)
		{
			retval = this.SynchronizeLifeCycleState(synchronizeInfo);
			synchronizeInfo.PublishedFile = retval;
		}

		// The index is only written when both files use the same revision definition and the
		// target index is not blank. The comparison ignores case, so "b" against "B" causes no
		// update.
		if (synchronizeInfo.PublishedFile.RevisionId == synchronizeInfo.SourceEntity.RevisionId && !string.IsNullOrWhiteSpace(synchronizeInfo.RevisionIndex) && !synchronizeInfo.RevisionIndex.Equals(synchronizeInfo.PublishedFile.RevisionIndex, StringComparison.InvariantCultureIgnoreCase))
		{
			retval = this.SynchronizeRevisionIndex(synchronizeInfo);
		}

		return retval;
	}

	private EntityItem SynchronizeCategory(SynchronizeInfo synchronizeInfo)
	{
		try
		{
			// Categories are updated by master ID and the single returned file is wrapped, keeping
			// the source entity's SourceVdfEntity.
			File file = this.VPCCore.Connection.WebServiceManager.DocumentServiceExtensions.UpdateFileCategories([synchronizeInfo.PublishedFile.VdfEntity.EntityMasterId], [synchronizeInfo.SynchronizeCategory.Category.ID], $"Synchronize category by {PublisherConfigurationCore.AppNameStatic}.").First();

			EntityItem retval = new EntityItem(new FileIteration(this.VPCCore.Connection, file), synchronizeInfo.SourceEntity.SourceVdfEntity);
			this.VPCCore.VPLogger.Log($"The published file '{synchronizeInfo.PublishedFile}' file category has been updated to '{synchronizeInfo.SynchronizeCategory}'.", TraceLevel.Info);
			return retval;
		}
		catch (Exception e)
		{
			string message = e.GetExceptionMessage();
			// Only the message text of the original exception is kept; it is not attached as an
			// inner exception.
			throw new Exception("Error update category.\r\n" + message);
		}
	}

	private EntityItem SynchronizeLifeCycle(SynchronizeInfo synchronizeInfo)
	{
		try
		{
			// Definition and target state are set in one call, so the state check that follows
			// usually finds nothing left to change.
			File file = this.VPCCore.Connection.WebServiceManager.DocumentServiceExtensions.UpdateFileLifeCycleDefinitions([synchronizeInfo.PublishedFile.VdfEntity.EntityMasterId], [synchronizeInfo.SynchronizeLifecycle.LifecycleDefinition.Id], [synchronizeInfo.SynchronizeLifecycleState.LifeCycleState.Id], $"Synchronize lifecycle definition and state by {PublisherConfigurationCore.AppNameStatic}.").First();

			return new EntityItem(new FileIteration(this.VPCCore.Connection, file), synchronizeInfo.SourceEntity.SourceVdfEntity);
		}
		catch (Exception e)
		{
			string message = e.GetExceptionMessage();
			throw new Exception("Error update lifeCycle.\r\n" + message);
		}
	}

	private EntityItem SynchronizeLifeCycleState(SynchronizeInfo synchronizeInfo)
	{
		try
		{
			// Changes only the state, keeping the file's current lifecycle definition.
			File file = this.VPCCore.Connection.WebServiceManager.DocumentServiceExtensions.UpdateFileLifeCycleStates([synchronizeInfo.PublishedFile.VdfEntity.EntityMasterId], [synchronizeInfo.SynchronizeLifecycleState.LifeCycleState.Id], $"Synchronize lifecycle state by {PublisherConfigurationCore.AppNameStatic}.").First();

			return new EntityItem(new FileIteration(this.VPCCore.Connection, file), synchronizeInfo.SourceEntity.SourceVdfEntity);
		}
		catch (Exception e)
		{
			string message = e.GetExceptionMessage();
			throw new Exception("Error update lifeCycle state.\r\n" + message);
		}
	}

	private EntityItem SynchronizeRevisionIndex(SynchronizeInfo synchronizeInfo)
	{
		try
		{
			// Unlike the other updates, revision numbers are set by iteration ID rather than
			// master ID.
			var file = this.VPCCore.Connection.WebServiceManager.DocumentServiceExtensions.UpdateFileRevisionNumbers([synchronizeInfo.PublishedFile.VdfEntity.EntityIterationId], [synchronizeInfo.RevisionIndex], $"Synchronize revision index by {PublisherConfigurationCore.AppNameStatic}.").First();

			return new EntityItem(new FileIteration(this.VPCCore.Connection, file), synchronizeInfo.SourceEntity.SourceVdfEntity);
		}
		catch (Exception e)
		{
			string message = e.GetExceptionMessage();
			throw new Exception("Error update revision index.\r\n" + message);
		}
	}

	/// <summary>
	/// Compares the target scheme's definition ID with the source entity's RevisionId and stops
	/// synchronization with an exception when they differ.
	/// </summary>
	private void CheckSynchronizable(SynchronizeInfo synchronizeInfo)
	{
		// The revision scheme have to be the same.
		if (synchronizeInfo?.SynchronizeRevisionScheme?.RevisionDefinition?.Id != null && !synchronizeInfo.SynchronizeRevisionScheme.RevisionDefinition.Id.Equals(synchronizeInfo.SourceEntity.RevisionId))
		{
			throw new Exception("The revision scheme have to be the same.");
		}
	}

	/// <summary>
	/// The configuration is read through
	/// PublishingSettingConfig.PublishingIntoVaultConfig.SynchronizePublishedFiles.
	/// </summary>
	private SynchronizeInfo GetSynchronizeInfo(PublishFile pf, EntityItem sourceEntityItem, EntityItem publishingEntityItem)
	{
		SynchronizePublishedFilesConfiguration synchronizeConfig = pf.PublishingSettingConfig.PublishingIntoVaultConfig.SynchronizePublishedFiles;
		SynchronizeInfo retval = new SynchronizeInfo
		{
			SourceEntity = sourceEntityItem,
			PublishingFile = publishingEntityItem,
			PublishedFile = pf.PublishedFile,
			SourceRevisionIndex = synchronizeConfig.SynchronizeRevisionIndexBySourceEntity.EntityClassId,

			SynchronizeCategory = this.GetSynchronizedCategory(synchronizeConfig, sourceEntityItem, publishingEntityItem),
			SynchronizeLifecycle = this.GetSynchronizedLifecycle(synchronizeConfig, sourceEntityItem, publishingEntityItem),
		};

		// Resolved after the initializer because it searches the states of
		// retval.SynchronizeLifecycle, which must already be set.
		retval.SynchronizeLifecycleState = this.GetSynchronizedLifecycleState(synchronizeConfig, retval, sourceEntityItem, publishingEntityItem);
		retval.SynchronizeRevisionScheme = this.GetSynchronizedRevisionScheme(synchronizeConfig, sourceEntityItem, publishingEntityItem);
		// The revision index source comes from SynchronizeRevisionIndexBySourceEntity whatever the
		// synchronize method is; an unknown class throws ArgumentOutOfRangeException.
		retval.RevisionIndex = this.GetSynchronizedRevisionIndex(synchronizeConfig.SynchronizeRevisionIndexBySourceEntity.EntityClassId, sourceEntityItem, publishingEntityItem);

		// Placeholders are filled last so lookups that returned null still give
		// SynchronizePublishedFile non-null objects to compare.
		this.EnsureDefaultValues(retval);
		return retval;
	}

	/// <summary>
	/// File takes the publishing entity's category and Item the source entity's, both searched in
	/// Categories, so an uncached category yields null. ByCustomSettings returns the configured
	/// category; any other case yields null.
	/// </summary>
	private CategoryItemSettingConfiguration GetSynchronizedCategory(SynchronizePublishedFilesConfiguration config, EntityItem source, EntityItem publishing)
	{
		if (config.SynchronizeMethod == SynchronizeMethods.BySourceEntity && config.SynchronizeCategoryBySourceEntity != null)
		{
			switch (config.SynchronizeCategoryBySourceEntity.EntityClassId)
			{
				case EntityClassIds.File:
					return this.Categories.Find(c => c.Category.ID.Equals(publishing.CategoryId));
				case EntityClassIds.Item:
					return this.Categories.Find(c => c.Category.ID.Equals(source.CategoryId));
				default:
					return null;
			}
		}

		if (config.SynchronizeMethod == SynchronizeMethods.ByCustomSettings)
		{
			return config.SynchronizeCategory;
		}

		return null;
	}

	/// <summary>
	/// When the by-source setting is present it wins for both methods. The custom lifecycle is used
	/// only under ByCustomSettings with no by-source setting.
	/// </summary>
	private VaultLifecycle GetSynchronizedLifecycle(SynchronizePublishedFilesConfiguration config, EntityItem source, EntityItem publishing)
	{
		if (config.SynchronizeMethod == SynchronizeMethods.BySourceEntity && config.SynchronizeLifecycleBySourceEntity != null ||
		    config.SynchronizeMethod == SynchronizeMethods.ByCustomSettings && config.SynchronizeLifecycleBySourceEntity != null)
		{
			switch (config.SynchronizeLifecycleBySourceEntity.EntityClassId)
			{
				case EntityClassIds.File:
					return this.VaultLifecycles.Find(l => l.LifecycleDefinition.Id.Equals(publishing.LifecycleId));
				case EntityClassIds.Item:
					return this.VaultLifecycles.Find(l => l.LifecycleDefinition.Id.Equals(source.LifecycleId));
				default:
					return null;
			}
		}

		if (config.SynchronizeMethod == SynchronizeMethods.ByCustomSettings && config.SynchronizeLifecycle != null)
		{
			return config.SynchronizeLifecycle;
		}

		return null;
	}

	/// <summary>
	/// Takes the already resolved SynchronizeInfo because states are looked up only within the
	/// chosen lifecycle; with no lifecycle the result is null.
	/// </summary>
	private VaultLifecycleState GetSynchronizedLifecycleState(SynchronizePublishedFilesConfiguration config, SynchronizeInfo retval, EntityItem source, EntityItem publishing)
	{
		if (config.SynchronizeMethod == SynchronizeMethods.BySourceEntity && config.SynchronizeLifecycleStateBySourceEntity != null ||
		    config.SynchronizeMethod == SynchronizeMethods.ByCustomSettings && config.SynchronizeLifecycleStateBySourceEntity != null)
		{
			switch (config.SynchronizeLifecycleStateBySourceEntity.EntityClassId)
			{
				case EntityClassIds.File:
					return retval.SynchronizeLifecycle?.LifecycleStates.Find(l => l.LifeCycleState.Id.Equals(publishing.StateId));
				case EntityClassIds.Item:
					return retval.SynchronizeLifecycle?.LifecycleStates.Find(l => l.LifeCycleState.Id.Equals(source.StateId));
				default:
					return null;
			}
		}

		if (config.SynchronizeMethod == SynchronizeMethods.ByCustomSettings && config.SynchronizeLifecycleState != null)
		{
			return config.SynchronizeLifecycleState;
		}

		return null;
	}

	/// <summary>
	/// Same precedence as GetSynchronizedLifecycle: the by-source setting wins over the custom
	/// scheme even under ByCustomSettings.
	/// </summary>
	private VaultRevisionScheme GetSynchronizedRevisionScheme(SynchronizePublishedFilesConfiguration config, EntityItem source, EntityItem publishing)
	{
		if (config.SynchronizeMethod == SynchronizeMethods.BySourceEntity && config.SynchronizeRevisionSchemeBySourceEntity != null ||
		    config.SynchronizeMethod == SynchronizeMethods.ByCustomSettings && config.SynchronizeRevisionSchemeBySourceEntity != null)
		{
			switch (config.SynchronizeRevisionSchemeBySourceEntity.EntityClassId)
			{
				case EntityClassIds.File:
					return this.VaultRevisionSchemes.Find(r => r.RevisionDefinition.Id.Equals(publishing.RevisionId));
				case EntityClassIds.Item:
					return this.VaultRevisionSchemes.Find(r => r.RevisionDefinition.Id.Equals(source.RevisionId));
				default:
					return null;
			}
		}

		if (config.SynchronizeMethod == SynchronizeMethods.ByCustomSettings && config.SynchronizeRevisionScheme != null)
		{
			return config.SynchronizeRevisionScheme;
		}

		return null;
	}

	/// <summary>
	/// File takes the publishing entity's index and Item the source entity's.
	/// </summary>
	private string GetSynchronizedRevisionIndex(EntityClassIds entityClassId, EntityItem source, EntityItem publishing)
	{
		string retval = entityClassId switch
		{
			EntityClassIds.File => publishing.RevisionIndex,
			EntityClassIds.Item => source.RevisionIndex,
			_ => throw new ArgumentOutOfRangeException(nameof(entityClassId), entityClassId, null)
		};

		return retval;
	}

	/// <summary>
	/// Missing targets get placeholder definitions: lifecycle ID 0, state ID -1 and revision
	/// definition ID 0. The category target is left as it is.
	/// </summary>
	private void EnsureDefaultValues(SynchronizeInfo retval)
	{
		#region Checks of values

		// Ensure that at least one id is set.
		if (retval.SynchronizeLifecycle == null)
		{
			retval.SynchronizeLifecycle = new VaultLifecycle();
		}

		if (retval.SynchronizeLifecycle.LifecycleDefinition == null)
		{
			retval.SynchronizeLifecycle.LifecycleDefinition = new LfCycDef { Id = 0 };
		}

		if (retval.SynchronizeLifecycleState == null)
		{
			retval.SynchronizeLifecycleState = new VaultLifecycleState();
		}

		if (retval.SynchronizeLifecycleState.LifeCycleState == null)
		{
			retval.SynchronizeLifecycleState.LifeCycleState = new LfCycState { Id = -1 };
		}

		if (retval.SynchronizeRevisionScheme == null)
		{
			retval.SynchronizeRevisionScheme = new VaultRevisionScheme();
		}

		if (retval.SynchronizeRevisionScheme.RevisionDefinition == null)
		{
			retval.SynchronizeRevisionScheme.RevisionDefinition = new RevDef { Id = 0 };
		}

		#endregion
	}

	/// <summary>
	/// Set by GetCategories and read by GetLifeCycles and GetVaultLifecycles.
	/// </summary>
	private List<LfCycDef> LfCycDefs { get; set; }

	/// <summary>
	/// Set by GetCategories and read by the revision-scheme builders and GetRevisionSequence.
	/// </summary>
	private RevDefInfo RevDefInfos { get; set; }

	/// <summary>
	/// Replaced on every refresh; searched by GetSynchronizedCategory.
	/// </summary>
	internal List<CategoryItemSettingConfiguration> Categories { get; private set; }

	/// <summary>
	/// Lifecycle wrappers without assignment data, replaced on every refresh.
	/// </summary>
	internal List<VaultLifecycle> VaultLifecycles { get; set; }

	/// <summary>
	/// Revision-scheme wrappers without assignment data, replaced on every refresh.
	/// </summary>
	internal List<VaultRevisionScheme> VaultRevisionSchemes { get; set; }
}
