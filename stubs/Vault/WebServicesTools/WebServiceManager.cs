// Stand-in for Autodesk.Connectivity.WebServicesTools.WebServiceManager: the entry to the web services
// that the project's code reaches through a VDF connection.
using Autodesk.Connectivity.WebServices;

namespace Autodesk.Connectivity.WebServicesTools
{
    public class WebServiceManager
    {
        /// <summary>
        /// Vault stays null here; the real manager is built from sign-in credentials and has no
        /// constructor taking a folder vault.
        /// </summary>
        public WebServiceManager()
        {
        }

        /// <summary>The web services of a vault kept in a folder.</summary>
        public WebServiceManager(FolderVault vault)
        {
            Vault = vault;
            foreach (var service in new VaultServiceBase[] { DocumentService, DocumentServiceExtensions, ItemService, PropertyService, LifeCycleService, RevisionService, NumberingService, ChangeOrderService, CategoryService, CustomEntityService, AdminService, InformationService, SecurityService, JobService, KnowledgeVaultService })
            {
                service.Vault = vault;
            }
        }

        /// <summary>The folder vault behind the services (null when none is connected).</summary>
        public FolderVault Vault { get; }

        public DocumentService DocumentService { get; set; } = new DocumentService();
        public DocumentServiceExtensions DocumentServiceExtensions { get; set; } = new DocumentServiceExtensions();
        public ItemService ItemService { get; set; } = new ItemService();
        public PropertyService PropertyService { get; set; } = new PropertyService();
        public LifeCycleService LifeCycleService { get; set; } = new LifeCycleService();
        public RevisionService RevisionService { get; set; } = new RevisionService();
        public NumberingService NumberingService { get; set; } = new NumberingService();
        public ChangeOrderService ChangeOrderService { get; set; } = new ChangeOrderService();
        public CategoryService CategoryService { get; set; } = new CategoryService();
        public CustomEntityService CustomEntityService { get; set; } = new CustomEntityService();
        public AdminService AdminService { get; set; } = new AdminService();
        public InformationService InformationService { get; set; } = new InformationService();
        public SecurityService SecurityService { get; set; } = new SecurityService();
        public JobService JobService { get; set; } = new JobService();
        public KnowledgeVaultService KnowledgeVaultService { get; set; } = new KnowledgeVaultService();
    }
}
