using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig;

/// <summary>
///     The namings class.
/// </summary>
public class Namings : ICloneable
{
    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="Namings" /> class.
    /// </summary>
    public Namings()
    {
        // An empty list means no naming rules; ExampleName then returns an empty string.
        Name = new List<NamingItem>();
        // Renaming before publishing is off unless a configuration turns it on.
        RenameBeforePublishing = false;
    }

    #endregion


    #region Methods

    /// <summary>
    ///     Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>
    ///     A new object that is a copy of this instance.
    /// </returns>
    public object Clone()
    {
        // RenameBeforePublishing is copied, so a clone keeps whatever value the source
        // held.
        var retval = new Namings();
        retval.RenameBeforePublishing = RenameBeforePublishing;
        // Each item is copied through NamingItem.Clone, which is shallow, so the clones share
        // their sub-items with the originals.
        Name.ForEach(n => retval.Name.Add((NamingItem)n.Clone()));
        return retval;
    }

    /// <summary>
    ///     The get example name.
    /// </summary>
    /// <returns>
    ///     The <see cref="string" />.
    /// </returns>
    /// <exception cref="Exception">
    /// </exception>
    private string GetExampleName()
    {
        // Joins the preview text of every rule in list order, for example custom "PRJ-" then a
        // property rule gives "PRJ-<Title>".
        var retval = string.Empty;
        try
        {
            var sb = new StringBuilder();
            // A null or empty list gives an empty name instead of an error.
            if (Name != null && Name.Any())
            {
                foreach (var namingItem in Name)
                {
                    // Drawing sheet rules and unknown types match no case, so they add nothing to
                    // the example.
                    switch (namingItem.NamingType)
                    {
                        case NamingTypes.ByCustomNaming:
                            sb.Append(namingItem.CustomProjectName.Value);
                            break;
                        case NamingTypes.ByNumberingScheme:
                            sb.Append(namingItem.NumberingScheme.GetNamingInString);
                            break;
                        case NamingTypes.ByVaultProperty:
                            sb.Append(namingItem.PropertyProjectName.GetNamingInString);
                            break;
                        case NamingTypes.ByEntityPropInstance:
                            sb.Append(namingItem.EntityName.GetNamingInString);
                            break;
                        case NamingTypes.ByInventorRaster:
                            sb.Append(namingItem.InventorRasterName.GetNamingInString);
                            break;
                        case NamingTypes.ByEplan:
                            sb.Append(namingItem.EplanName.GetNamingInString);
                            break;
                    }
                }
            }

            retval = sb.ToString();
        }
        catch (Exception ex)
        {
            // Wraps any failure with the class and method name; only the message is kept, not the
            // inner exception.
            throw new Exception($"{GetType().Name}/{MethodInfo.GetCurrentMethod().Name}:  {ex.Message}");
        }

        return retval;
    }

    /// <summary>
    ///     The get properties by entity class id.
    /// </summary>
    /// <param name="entityClassId">
    ///     The entity class id.
    /// </param>
    /// <returns>
    ///     The <see cref="List{NamingItem}" />.
    /// </returns>
    private List<NamingItem> GetPropertiesByEntityClassId(EntityClassIds entityClassId)
    {
        // NA means every property rule whatever its class; File and Item filter on the rule's own
        // class id.
        var retval = new List<NamingItem>();
        switch (entityClassId)
        {
            case EntityClassIds.NA:

                //Return everything
                retval = Name.Where(ni => ni.NamingType == NamingTypes.ByVaultProperty).ToList();
                break;

            case EntityClassIds.File:
            case EntityClassIds.Item:
                retval = Name.Where(ni =>
                        ni.NamingType == NamingTypes.ByVaultProperty &&
                        ni.PropertyProjectName.EntityClassId == entityClassId)
                    .ToList();
                break;

            default:
                // Any other class id is rejected instead of returning an empty list.
                throw new ArgumentOutOfRangeException(nameof(entityClassId), entityClassId, null);
        }

        return retval;
    }

    /// <summary>
    ///     The get proper y ids by entity class id.
    /// </summary>
    /// <param name="entityClassId">
    ///     The entity class id.
    /// </param>
    /// <returns>
    ///     The <see cref="List{Int64}" />.
    /// </returns>
    private List<long> GetProperyIdsByEntityClassId(EntityClassIds entityClassId)
    {
        // Each rule must have a Property with a VdfProperty, or reading its id throws.
        var retval = new List<long>();
        switch (entityClassId)
        {
            case EntityClassIds.NA:

                //Return everything
                AllProperties.ForEach(p => retval.Add(p.PropertyProjectName.Property.VdfProperty.Id));
                break;

            case EntityClassIds.File:
                FileProperties.ForEach(p => retval.Add(p.PropertyProjectName.Property.VdfProperty.Id));
                break;

            case EntityClassIds.Item:
                ItemProperties.ForEach(p => retval.Add(p.PropertyProjectName.Property.VdfProperty.Id));
                break;

            default:
                throw new ArgumentOutOfRangeException(nameof(entityClassId), entityClassId, null);
        }

        return retval;
    }

    #endregion

    #region Properties

    /// <summary>
    ///     Gets or sets the naming collection.
    /// </summary>
    /// <value>
    ///     The name.
    /// </value>
    public List<NamingItem> Name { get; set; }

    /// <summary>
    ///     Gets the name of the example.
    /// </summary>
    /// <value>
    ///     The name of the example.
    /// </value>
    public string ExampleName => GetExampleName();

    /// <summary>
    ///     Gets or sets a value indicating whether [rename before publishing].
    /// </summary>
    /// <value>
    ///     <c>true</c> if [rename before publishing]; otherwise, <c>false</c>.
    /// </value>
    public bool RenameBeforePublishing { get; set; }

    /// <summary>
    ///     Gets the name of the file properties.
    /// </summary>
    /// <value>
    ///     The name of the file properties.
    /// </value>
    public List<NamingItem> FileProperties => GetPropertiesByEntityClassId(EntityClassIds.File);

    /// <summary>
    ///     Gets the name of the item properties.
    /// </summary>
    /// <value>
    ///     The name of the item properties.
    /// </value>
    public List<NamingItem> ItemProperties => GetPropertiesByEntityClassId(EntityClassIds.Item);

    /// <summary>
    ///     Gets the name of the all properties.
    /// </summary>
    /// <value>
    ///     The name of the all properties.
    /// </value>
    public List<NamingItem> AllProperties => GetPropertiesByEntityClassId(EntityClassIds.NA);

    /// <summary>
    ///     Gets the file property ids.
    /// </summary>
    /// <value>
    ///     The file property ids.
    /// </value>
    public List<long> FilePropertyIds => GetProperyIdsByEntityClassId(EntityClassIds.File);

    /// <summary>
    ///     Gets the item property ids.
    /// </summary>
    /// <value>
    ///     The item property ids.
    /// </value>
    public List<long> ItemPropertyIds => GetProperyIdsByEntityClassId(EntityClassIds.Item);

    #endregion
}
