using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Services.Common.Exceptions {
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ApiExceptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ApiExceptions() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ixsato.Licence.Services.Common.Exceptions.ApiExceptions", typeof(ApiExceptions).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une clé d&apos;API et une clé matériel doivent être fournies..
        /// </summary>
        public static string BadRequestException_ApiKeyHardwareIdRequired {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_ApiKeyHardwareIdRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le paramètre {0} n&apos;est pas valide..
        /// </summary>
        public static string BadRequestException_ArgumentInvalid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_ArgumentInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le paramètre  {0} ne peut pas être nul..
        /// </summary>
        public static string BadRequestException_ArgumentNull {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_ArgumentNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La période d&apos;emprunt est invalide; la date de début doit être antérieure à la date de fin.
        /// </summary>
        public static string BadRequestException_BorrowLicenceDate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_BorrowLicenceDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de licence empruntable: la commande est expirée..
        /// </summary>
        public static string BadRequestException_BorrowSharedLicenceIsOutOrderExpiration {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_BorrowSharedLicenceIsOutOrderExpiration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de licence empruntable: la commande n&apos;a pas de token..
        /// </summary>
        public static string BadRequestException_BorrowSharedLicenceIsOutTokenExpiration {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_BorrowSharedLicenceIsOutTokenExpiration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur s&apos;est produit pendant le traitement de la requête..
        /// </summary>
        public static string BadRequestException_Default {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre compte client n&apos; est pas valide..
        /// </summary>
        public static string BadRequestException_InvalidAccount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_InvalidAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La clé d&apos;API fournie n&apos;est pas valide..
        /// </summary>
        public static string BadRequestException_InvalidApiKey {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_InvalidApiKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;email fourni n&apos;est pas valide ou ne correspond pas à l&apos;email du token..
        /// </summary>
        public static string BadRequestException_InvalidEmail {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_InvalidEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code de langue incorrect..
        /// </summary>
        public static string BadRequestException_InvalidLanguageCode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_InvalidLanguageCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune licence correspondante trouvée dans votre inventaire..
        /// </summary>
        public static string BadRequestException_InvalidLicence {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_InvalidLicence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de commande invalide..
        /// </summary>
        public static string BadRequestException_InvalidOrderDate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_InvalidOrderDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le mot de passe fourni n&apos;est pas valide..
        /// </summary>
        public static string BadRequestException_InvalidPassword {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_InvalidPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le mot de passe doit contenir au moins une majuscule, une minuscule, un numéro et un caractère spécial..
        /// </summary>
        public static string BadRequestException_InvalidPasswordCondition {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_InvalidPasswordCondition", resourceCulture);
            }
        }
        
        public static string BadRequestException_InvalidRightAccess {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_InvalidRightAccess", resourceCulture);
            }
        }
        
        public static string BadRequestException_InvalidSubGroup {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_InvalidSubGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;ajouter le lien car il existe déjà..
        /// </summary>
        public static string BadRequestException_PackageApplicationLinkAlreadyExist {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_PackageApplicationLinkAlreadyExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le package n&apos;accepte pas le type de licence {0}..
        /// </summary>
        public static string BadRequestException_PackageNotAcceptLicenceType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_PackageNotAcceptLicenceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le sous-groupe fourni existe déjà..
        /// </summary>
        public static string BadRequestException_SubGroupAlreadyExist {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_SubGroupAlreadyExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le sous-utilisateur fourni existe déjà..
        /// </summary>
        public static string BadRequestException_SubUserAlreadyExist {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_SubUserAlreadyExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version de l&apos;API invalide. La version de l&apos;API devrait être {0}..
        /// </summary>
        public static string BadRequestException_UnsupportedApiVersion {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_UnsupportedApiVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre compte n&apos;a pas encore accepté les conditions générales. Connectez vous à votre portail pour les accepter..
        /// </summary>
        public static string BadRequestException_userAgreement_GDPR_NotAccepted {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_userAgreement_GDPR_NotAccepted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;utilisateur fourni existe déjà..
        /// </summary>
        public static string BadRequestException_UserAlreadyExist {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("BadRequestException_UserAlreadyExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur interne s&apos;est produite..
        /// </summary>
        public static string InternalServerErrorException_Default {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("InternalServerErrorException_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur c&apos;est produit dans l&apos;execution de la methode {0} vous pouvez contacter votre administrateur..
        /// </summary>
        public static string InternalServerErrorException_MethodError {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("InternalServerErrorException_MethodError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur se produit pendant le téléchargement: date dépassée, veuillez redemander un lien de téléchargement..
        /// </summary>
        public static string NotFoundException_ActionExpired {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_ActionExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;objet n&apos;a pas été trouvé..
        /// </summary>
        public static string NotFoundException_Default {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La clé d&apos;API fournie n&apos;est pas associé à un package ou n&apos;est pas valide..
        /// </summary>
        public static string NotFoundException_InvalidApiKeyName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_InvalidApiKeyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune application trouvée avec la clé {0}..
        /// </summary>
        public static string NotFoundException_InvalidApplicationId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_InvalidApplicationId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le groupe n&apos;existe pas avec la clé {0} ou vous n&apos;avez pas les droits d&apos;y accéder..
        /// </summary>
        public static string NotFoundException_InvalidGroupId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_InvalidGroupId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le matériel n&apos;a pas été trouvé..
        /// </summary>
        public static string NotFoundException_InvalidHardwareId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_InvalidHardwareId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La commande n&apos;a pas été trouvée..
        /// </summary>
        public static string NotFoundException_InvalidOrderId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_InvalidOrderId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;organisation n&apos;a pas été trouvée..
        /// </summary>
        public static string NotFoundException_InvalidOrganizationId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_InvalidOrganizationId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le package n&apos;existe pas avec la clé {0} ou vous n&apos;avez pas les droits d&apos;y accéder..
        /// </summary>
        public static string NotFoundException_InvalidPackageId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_InvalidPackageId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;utilisateur fourni n&apos;existe pas.
        /// </summary>
        public static string NotFoundException_InvalidUserId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_InvalidUserId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La licence n&apos;est plus valide..
        /// </summary>
        public static string NotFoundException_LicenceExpired {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_LicenceExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucunes licences disponibles..
        /// </summary>
        public static string NotFoundException_NoLicence {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_NoLicence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun lien trouvé entre le package et l&apos;application..
        /// </summary>
        public static string NotFoundException_PackageApplicationLink {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("NotFoundException_PackageApplicationLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes les licences du package fourni sont déjà actuellement utilisées sur le matériel fourni..
        /// </summary>
        public static string UnauthorizedException_AllLicenceAreUsed {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnauthorizedException_AllLicenceAreUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les identifiants d&apos;accès sont incorrects..
        /// </summary>
        public static string UnauthorizedException_CredentialsError {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnauthorizedException_CredentialsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas d&apos;accès à cet objet..
        /// </summary>
        public static string UnauthorizedException_Default {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnauthorizedException_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce matériel est déjà lié à une licence flottante et selon le package courant, un seul matériel par licence flottante est autorisé..
        /// </summary>
        public static string UnauthorizedException_DeviceLimit {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnauthorizedException_DeviceLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le type de connexion à l&apos;API n&apos;est pas valide..
        /// </summary>
        public static string UnauthorizedException_InvalidConnectionType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnauthorizedException_InvalidConnectionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;appliquer l&apos;opération demandée sur un utilisateur de ce rôle..
        /// </summary>
        public static string UnauthorizedException_InvalidTargetUserRole {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnauthorizedException_InvalidTargetUserRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre limite de licence a été atteint..
        /// </summary>
        public static string UnauthorizedException_OrderLimitLicence {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("UnauthorizedException_OrderLimitLicence", resourceCulture);
            }
        }
    }
}
