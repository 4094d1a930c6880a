/*
 * Pairs a Vault entity category with a checked flag, an entity class assignment and the lifecycles
 * and revision schemes that go with it. Description and ToString read through to the category and
 * fall back to an empty string.
 */
using System;
using System.Collections.Generic;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class CategoryItemSettingConfiguration : ICloneable
    {
        public CategoryItemSettingConfiguration()
        {
            Category = null;
            Checked = false;
            Assignment = EntityClassIds.NA;
        }

        public EntityCategory Category { get; set; }

        public bool Checked { get; set; }

        public EntityClassIds Assignment { get; set; }

        /// <summary>
        /// The constructor leaves this and RevisionSchemes null, so callers must assign them before
        /// adding items.
        /// </summary>
        public List<VaultLifecycle> LifeCycles { get; set; }

        public List<VaultRevisionScheme> RevisionSchemes { get; set; }

        public string Description
        {
            get
            {
                var itemDescription = string.Empty;
                // Returns an empty string when there is no category or its description is null or
                // empty, so a display binding never gets null.
                if (Category is not null && Category.Description is not null && !string.IsNullOrEmpty(Category.Description))
                    itemDescription = Category.Description;

                return itemDescription;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            var itemName = string.Empty;
            // The same fallback as Description, applied to the category name; a category named
            // "Drawings" displays as "Drawings".
            if (Category is not null && Category.Name is not null && !string.IsNullOrEmpty(Category.Name))
                itemName = Category.Name;

            return itemName;
        }

        public object Clone()
        {
            // Shallow copy: Category, LifeCycles and RevisionSchemes stay shared with the
            // original.
            var clone = MemberwiseClone();
            return clone;
        }


    }
}
