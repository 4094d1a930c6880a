namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using Ixsato.VaultPublisherConfiguration.Enums;
    using Ixsato.VaultPublisherConfiguration.Properties;
    using Autodesk.Connectivity.WebServices;

    /// <summary>
    /// Represents a utility class that holds the numbering-scheme control factory and
    /// the lists of Vault entities and numbering schemes used for building names.
    /// It exposes helper lists for file‑ and change‑order‑based numbering‑schemes.
    /// </summary>
    internal class NumberingSchemeControlUtils
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumberingSchemeControlUtils"/> class
        /// and populates the internal lists of numbering‑scheme items and vault entities.
        /// </summary>
        /// <param name="vpcCore">Reference to the <see cref="PublisherConfigurationCore"/> instance.</param>
        /// <exception cref="System.Exception">
        /// Thrown when initialization fails (e.g., inability to retrieve the vault entity list).
        /// </exception>
        public NumberingSchemeControlUtils(PublisherConfigurationCore vpcCore)
        {
            VPCCore = vpcCore;
            // Construction fails if InitializeComponents throws, so an instance always has its
            // factory and entity list set.
            InitializeComponents();
        }

        /// <summary>
        /// Sets up the essential utility lists - file‑schemes, change‑order‑schemes and the full vault‑entities list.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                // The factory and entity list are inside the outer try; a failure in either is
                // rethrown as the initialization error.
                ControlFactory = new NumberingSchemeControlFactory();

                VaultEntitiesItems = GetVaultEntitiesItems();

                try
                {
                    // Without rename permission the list is left empty rather than null, so
                    // callers can iterate it either way.
                    FileNumberingSchemes = VPCCore.AdminService.UserHasPermissions(Permissions.FileRename)
                                               ? VPCCore.NumberingServices.GetNumberSchemes(EntityClassIds.File, default(NumSchmType))
                                               : new List<NumberingSchemeNamingItem>();

                    // Change-order schemes need both a Vault Professional server and change-order
                    // read permission; otherwise the list is empty.
                    ChangeOrderNumberingSchemes = VPCCore.AdminService.IsVaultPro &&
                                                  VPCCore.AdminService.UserHasPermissions(Permissions.ChangeOrderRead)
                                                      ? VPCCore.NumberingServices.GetNumberSchemes(
                                                          EntityClassIds.ChangeOrder,
                                                          default(NumSchmType))
                                                      : new List<NumberingSchemeNamingItem>();
                }
                catch (Exception error)
                {
                    // A failure fetching schemes is only shown to the user and does not stop
                    // construction; the scheme list whose call failed, and any not yet assigned,
                    // then stay null.
                    Messages.ShowErrorMessageBox(error.Message, "", MessageBoxButtons.OK);
                }
            }
            catch (Exception fatalError)
            {
                // Only the original message is kept in the new exception; the inner exception and
                // its stack trace are dropped.
                throw new Exception(
                    string.Format(
                        Resources.NumberingSchemeControlUtilsInitializationError,
                        GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        fatalError.Message));
            }
        }

        /// <summary>
        /// Gets the list of Vault entity items that can supply naming values.
        /// </summary>
        /// <returns>
        /// A <see cref="List{VaultEntityItem}"/> containing <c>File</c> and optional <c>ChangeOrder</c> items.
        /// </returns>
        private List<VaultEntityItem> GetVaultEntitiesItems()
        {
            var vaultEntitiesItemsList = new List<VaultEntityItem>();

            try
            {
                // File is always the first entry; the empty strings are passed for the item's
                // remaining two values.
                vaultEntitiesItemsList.Add(new VaultEntityItem(EntityClassIds.File, string.Empty, string.Empty));

                if (VPCCore.AdminService.IsVaultPro)
                {
                    vaultEntitiesItemsList.Add(new VaultEntityItem(EntityClassIds.ChangeOrder, string.Empty, string.Empty));
                }
            }
            catch (Exception error)
            {
                // An error whose message is exactly "303" is swallowed, so the method returns
                // whatever entries were already added, possibly just File.
                if (!error.Message.Equals("303")) // Insufficient access rights
                {
                    throw new Exception(
                        string.Format(
                            Resources.TheVaultSourceEntityListCouldNotBeRetrievedDueToPermissions,
                            GetType().Name,
                            MethodBase.GetCurrentMethod().Name,
                            error.Message));
                }
            }

            return vaultEntitiesItemsList;
        }

        /// <summary>Gets a reference to the <see cref="PublisherConfigurationCore"/> instance.</summary>
        private PublisherConfigurationCore VPCCore { get; set; }

        /// <summary>Gets the list of Vault file‑naming‑scheme items.</summary>
        internal List<NumberingSchemeNamingItem> FileNumberingSchemes { get; private set; }

        /// <summary>Gets the list of Vault change‑order numbering schemes.</summary>
        internal List<NumberingSchemeNamingItem> ChangeOrderNumberingSchemes { get; private set; }

        /// <summary>Gets the list of *all* <see cref="VaultEntityItem"/> objects used for building preview names.</summary>
        internal List<VaultEntityItem> VaultEntitiesItems { get; set; }

        /// <summary>
        /// Shared with callers so every numbering-scheme control comes from the one factory and its
        /// tooltip.
        /// </summary>
        internal NumberingSchemeControlFactory ControlFactory { get; private set; }
    }
}
