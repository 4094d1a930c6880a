/*
 * Answers permission and product questions for the Vault connection held by the shared core. Each
 * permission check fetches the user's permission list from the Vault admin web service and looks
 * for an id equal to the enum's numeric value. The product edition is queried once and then
 * cached. The admin property and the edit-configuration property both test ManageSite for the
 * connected user.
 */
namespace Ixsato.VaultPublisherConfiguration.Services
{
    using ADC.Common4VLT;
    using Ixsato.VaultPublisherConfiguration.Enums;
    using Autodesk.Connectivity.WebServices;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public class AdministrationService : BaseService
    {
        public AdministrationService(PublisherConfigurationCore vpcCore) : base(vpcCore)
        {
        }

        /// <summary>
        /// A userId of -1 stands for the connected user. Any failure, including one from the web
        /// service, is rethrown with a resource message naming the permission, the user name and
        /// the inner message.
        /// </summary>
        public bool UserHasPermissions(Permissions permissionsType, long userId = -1)
        {
            try
            {
                if (userId == -1)
                {
                    userId = VPCCore.Connection.UserID;
                }

                long permissionId = GetPermissionsIdByEnum(permissionsType);

                return VPCCore.Connection.WebServiceManager.AdminService.GetPermissionsByUserId(userId)
                                                                            .Any(p => p.Id.Equals(permissionId));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorFindingPermissionForUserInRole, permissionsType, VPCCore.Connection.UserName, ex.Message));
            }
        }

        /// <summary>
        /// The enum values are used directly as Vault permission ids, so they have to match the ids
        /// on the server.
        /// </summary>
        public long GetPermissionsIdByEnum(Permissions permissionsType)
        {
            return (int)permissionsType;
        }

        private bool UserIsAdministrator(long userId = -1)
        {
            return (UserHasPermissions(Permissions.ManageSite, userId));
        }

        /// <summary>
        /// Holds the cached edition; it stays not_specified until a supported product name matches.
        /// </summary>
        private VaultProductTypes lvVaultProductType;

        private bool GetIsVaultPro()
        {
            bool result = false;

            // The server is queried only while nothing is cached. Names are compared in lower
            // case, and professional wins over workgroup when both appear; if neither matches, the
            // next call queries again.
            if (lvVaultProductType == VaultProductTypes.not_specified)
            {
                Product[] supportProducts = VPCCore.Connection.WebServiceManager.InformationService.GetSupportedProducts();

                if (supportProducts.FirstOrDefault(p => p.DisplayName.ToLower().Contains("professional")) != null)
                {
                    lvVaultProductType = VaultProductTypes.Professional;
                }
                else if (supportProducts.FirstOrDefault(p => p.DisplayName.ToLower().Contains("workgroup")) != null)
                {
                    lvVaultProductType = VaultProductTypes.Workgroup;
                }
            }

            // Workgroup and unmatched editions both give false.
            if (lvVaultProductType == VaultProductTypes.Professional)
            {
                result = true;
            }
            return result;
        }

        private bool IsUserAbleToEditCfg()
        {
            return (UserHasPermissions(Permissions.ManageSite, VPCCore.Connection.UserID));
        }

        /// <summary>
        /// Shows the warning and returns; it does not check permissions itself.
        /// </summary>
        public void AdminPermissionRequiredMessage()
        {
            Messages.ShowWarningMessageBox(Properties.Resources.AdministratorPermissionsAreRequiredForEditTheConfiguration, "", MessageBoxButtons.OK);
        }

        public bool IsVaultPro
        {
            get
            {
                return GetIsVaultPro();
            }
        }

        public bool IsUserAdmin
        {
            get
            {
                return UserHasPermissions(Permissions.ManageSite, VPCCore.Connection.UserID);
            }
        }

        public bool IsUserAbleToEditConfig
        {
            get
            {
                return IsUserAbleToEditCfg();
            }
        }
    }
}
