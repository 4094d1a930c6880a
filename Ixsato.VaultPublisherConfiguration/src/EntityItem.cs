using System.Diagnostics;

using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;

using Vdf = Autodesk.DataManagement.Client.Framework.Vault.Currency;

namespace Ixsato.VaultPublisherConfiguration;

/// <summary>
/// VDF Entity Item
/// </summary>
[DebuggerDisplay("{Name} v{Version}")]
public class EntityItem
{
    #region Constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="vdfEntity">VDF Entity to assign this EntityItem class</param>
    /// <param name="sourceVdfEntity">The original VDF Entity if available. E.g. if vdfEntity is an iPart, than the sourceVdfEntity may be the the orivingin iPart Factory </param>
    public EntityItem(IEntity vdfEntity, IEntity? sourceVdfEntity = null)
    {
        // VdfEntity decides every accessor below; while it is null they return empty strings or
        // -1, and Version returns 0.
        VdfEntity = vdfEntity;
        // With no source given, the entity is its own source, so SourceVdfEntity is never null
        // right after construction.
        SourceVdfEntity = sourceVdfEntity ?? vdfEntity;
        // New items start selected for processing.
        Checked = true; // default true
    }
    #endregion Constructor

    #region Private Methods
    /// <summary>
    /// Get the local entity class Id from the passed VDF entity
    /// </summary>
    /// <param name="vdfEntity">VDF entity to test</param>
    /// <returns>Local entity class id</returns>
    private EntityClassIds GetEntityClassId(IEntity vdfEntity)
    {
        // Anything without a usable class id falls back to NA, so the type switches below return
        // their defaults.
        var entityClassId = EntityClassIds.NA;

        if (vdfEntity?.EntityClass != null && !string.IsNullOrWhiteSpace(vdfEntity.EntityClass.Id))
        {
            // The vault class id string maps to the local enum; only File and Item have branches
            // in the accessors.
            entityClassId = vdfEntity.EntityClass.Id.ToEntityClassIdByVaultClassId();
        }

        return entityClassId;
    }
    #endregion Private Methods

    #region Public Override Methods
    /// <summary>
    /// Return either the VDF entity name or if it is not defined the localized string "<Entity is not defined>".
    /// </summary>
    /// <returns>The VDF Entity name or "<Entity is not defined>"</returns>
    public override string ToString()
    {
        // Name is already empty for a null entity, so the localized text is shown instead of a
        // blank entry.
        return VdfEntity != null ? Name : Resources.EntityIsNotDefined;
    }
    #endregion Public Override Methods

    #region Public Properties
    /// <summary>
    /// Returns the entity class
    /// </summary>
    public EntityClassIds EntityClassId => GetEntityClassId(VdfEntity!);

    /// <summary>
    /// VDF Entity (mandatory value)
    /// </summary>
    public IEntity? VdfEntity { get; set; }

    /// <summary>
    /// Is the entity item checked to process or not
    /// </summary>
    public bool Checked { get; set; }

    /// <summary>
    /// Gets the associated file icon.
    /// </summary>
    public Icon? EntityIcon => IconManager.GetEntityIcon(EntityClassId, Name, false, false);

    /// <summary>
    /// The source VDF Entity
    /// </summary>
    public IEntity? SourceVdfEntity { get; set; }

    /// <summary>
    /// Kind of link between the file and any item
    /// </summary>
    public ItemFileLinks ItemFileLink { get; set; }
    #endregion Public Properties

    #region Public Accessor Properties
    /// <summary>
    /// VDF Entity name or string.empty
    /// </summary>
    public string Name
    {
        get
        {
            string name = string.Empty;

            // A whitespace-only entity name is treated the same as a missing one and gives an
            // empty string.
            if (VdfEntity != null && !string.IsNullOrWhiteSpace(VdfEntity.EntityName))
            {
                name = VdfEntity.EntityName;
            }

            return name;

        }
    }

    /// <summary>
    /// Version number of latest or selected version
    /// </summary>
    public int Version
    {
        get
        {
            int version = 0;

            if (VdfEntity != null)
            {
                // The cast in each branch relies on the class id matching the runtime type; File
                // means FileIteration and Item means ItemRevision.
                switch (EntityClassId)
                {
                    case EntityClassIds.File:
                        version = ((FileIteration)VdfEntity).VersionNumber;
                        break;

                    case EntityClassIds.Item:
                        // The item version is parsed from its text form, so text that is not a
                        // whole number throws FormatException.
                        version = int.Parse(((ItemRevision)VdfEntity).Version.ToString());
                        break;
                }
            }

            return version;
        }
    }

    /// <summary>
    /// The Revison Index or string.empty
    /// </summary>
    public string RevisionIndex
    {
        get
        {
            string revisionIndex = string.Empty;

            if (VdfEntity != null)
            {
                switch (EntityClassId)
                {
                    case EntityClassIds.File:
                        // For files the revision text comes from the revision label, and for items
                        // it comes from the revision string.
                        revisionIndex = ((FileIteration)VdfEntity).RevisionInfo.RevisionLabel;
                        break;

                    case EntityClassIds.Item:
                        revisionIndex = ((ItemRevision)VdfEntity).Revision;
                        break;
                }
            }

            return revisionIndex;
        }
    }

    /// <summary>
    /// The Revison Definition Id
    /// </summary>
    public long RevisionId
    {
        get
        {
            long revisionId = -1;

            if (VdfEntity != null)
            {
                switch (EntityClassId)
                {
                    case EntityClassIds.File:
                        // For files this reads the revision scheme id, while for items it reads a
                        // revision definition id from the server.
                        revisionId = ((FileIteration)VdfEntity).RevisionInfo.RevSchemaId;
                        break;

                    case EntityClassIds.Item:
                        // Each read makes a web service call for one master id and takes the first
                        // result, so an empty result throws.
                        revisionId = ((ItemRevision)VdfEntity).VaultConnection.WebServiceManager.RevisionService.GetRevisionDefinitionIdsByMasterIds(new long[] { VdfEntity.EntityMasterId }).First();
                        break;
                }
            }

            return revisionId;
        }
    }

    /// <summary>
    /// LifecycleDefinition Id
    /// </summary>
    public long LifecycleId
    {
        get
        {
            long lifeCycleId = -1;

            if (VdfEntity != null)
            {
                switch (EntityClassId)
                {
                    case EntityClassIds.File:
                        lifeCycleId = ((FileIteration)VdfEntity).LifecycleInfo.DefinitionId;
                        break;

                    case EntityClassIds.Item:
                        // Items carry their lifecycle id directly, while files read it from their
                        // lifecycle info.
                        lifeCycleId = ((ItemRevision)VdfEntity).LifecycleID;
                        break;
                }
            }

            return lifeCycleId;
        }
    }

    /// <summary>
    /// State Name
    /// </summary>
    public string StateName
    {
        get
        {
            string stateName = string.Empty;

            if (VdfEntity != null)
            {
                switch (EntityClassId)
                {
                    // Only files give a state name; items and unknown classes return an empty
                    // string.
                    case EntityClassIds.File:
                        stateName = ((FileIteration)VdfEntity).LifecycleInfo.StateName;
                        break;
                }
            }

            return stateName;
        }
    }

    /// <summary>
    /// State Id
    /// </summary>
    public long StateId
    {
        get
        {
            long stateId = -1;

            if (VdfEntity != null)
            {
                switch (EntityClassId)
                {
                    case EntityClassIds.File:
                        stateId = ((FileIteration)VdfEntity).LifecycleInfo.StateId;
                        break;

                    case EntityClassIds.Item:
                        // The item revision is cast to Item to reach the lifecycle state id.
                        stateId = ((Item)(ItemRevision)VdfEntity).LfCycStateId;
                        break;
                }
            }

            return stateId;
        }
    }

    /// <summary>
    /// Cateogry Name
    /// </summary>
    public string CategoryName
    {
        get
        {
            string categoryName = string.Empty;

            if (VdfEntity != null)
            {
                switch (EntityClassId)
                {
                    case EntityClassIds.File:
                        // Both branches assume Category is set; a null category throws instead of
                        // falling back to the default.
                        categoryName = ((FileIteration)VdfEntity).Category.Name;
                        break;

                    case EntityClassIds.Item:
                        categoryName = ((ItemRevision)VdfEntity).Category.Name;
                        break;
                }
            }

            return categoryName;
        }
    }

    /// <summary>
    /// Cateogry Id
    /// </summary>
    public long CategoryId
    {
        get
        {
            long categoryID = -1;

            if (VdfEntity != null)
            {
                switch (EntityClassId)
                {
                    case EntityClassIds.File:
                        categoryID = ((FileIteration)VdfEntity).Category.ID;
                        break;

                    case EntityClassIds.Item:
                        categoryID = ((ItemRevision)VdfEntity).Category.ID;
                        break;
                }
            }

            return categoryID;
        }
    }

    /// <summary>
    /// Check-In comment
    /// </summary>
    public string Comment
    {
        get
        {
            string comment = string.Empty;

            if (VdfEntity != null)
            {
                switch (EntityClassId)
                {
                    case EntityClassIds.File:
                        // The comment is passed through as given and may be null, so the empty
                        // default covers only a missing entity.
                        comment = ((FileIteration)VdfEntity).Comment;
                        break;

                    case EntityClassIds.Item:
                        comment = ((ItemRevision)VdfEntity).Comment;
                        break;
                }
            }

            return comment;
        }
    }

    /// <summary>
    /// All infos of VDF Entity Item
    /// </summary>
    public string EntityInfo
    {
        get
        {
            string entityInfo = string.Empty;

            if (VdfEntity != null)
            {
                // Builds one line for logging that reads Version, RevisionIndex and CategoryName,
                // so item versions are parsed and category lookups run here too.
                entityInfo = $"Entity name '{Name}', " +
                    $"Entity class: '{EntityClassId}', " +
                    $"Version: '{Version}', " +
                    $"Revision: '{RevisionIndex}', " +
                    $"Category name: '{CategoryName}', " +
                    $"Iteration ID: '{VdfEntity.EntityIterationId}', " +
                    $"Master ID '{VdfEntity.EntityMasterId}'";
            }

            return entityInfo;
        }
    }

    /// <summary>
    /// Returns the VDF ID for File and Item.
    /// Otherwise -1 no ID was assigned.
    /// </summary>
    public long IterationId
    {
        get
        {
            long iterationId = -1;

            if (VdfEntity != null)
            {
                // Read straight from the entity, so -1 only ever means no entity is set.
                iterationId = VdfEntity.EntityIterationId;
            }

            return iterationId;
        }
    }

    /// <summary>
    /// Returns the Master ID for File and Item.
    /// Otherwise -1 no ID was assigned.
    /// </summary>
    public long MasterId
    {
        get
        {
            long masterId = -1;

            if (VdfEntity != null)
            {
                // As with IterationId, -1 here only marks a missing entity.
                masterId = VdfEntity.EntityMasterId;
            }

            return masterId;
        }
    }
    #endregion Public Accessor Properties
}
