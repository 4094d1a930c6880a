/*
 * Stores the configuration, publishing entity and logger given at construction, and passes each
 * publishing request to a publisher that its factory picks for this core and the request.
 * Construction creates the factory and an empty list of updated temp file names before Publishing
 * can run. IsTempPublishingFullFileNameUpdated reports whether that list has entries, and
 * ClosePublishingApplication ends running processes named acad.
 */
using System.Diagnostics;

namespace Ixsato.AutoCadPublisher
{
    public class AutoCadPublisherCore
    {
        #region Constructor
        public AutoCadPublisherCore(VaultPublisherConfiguration.PublisherConfigurationCore vpcCore,
                                    VaultPublisherConfiguration.PublishingEntity publishingEntity,
                                    VaultPublisherConfiguration.Logger vpCoreLogger)
        {
            VPCCore = vpcCore;
            PubEntity = publishingEntity;
            VPCoreLogger = vpCoreLogger;
            // Runs after the three properties are set; without it Publishing would use a factory
            // that is still null.
            InitializeComponents();
        }
        #endregion Constructor

        #region Method Help

        /// <summary>
        /// Poziva se u konstruktoru i inicijalizuje vrednosti 
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                AutoCadPublisherFactory = new PublisherFactory();
                UpdatedTempPublishingFullFileNames = [];
            }
            catch (Exception ex)
            {
                // Any failure becomes a plain Exception whose message holds the type name, method
                // name and original message; the original exception is not attached.
                throw new Exception(string.Format(Properties.Resources.AutoCadPublisherCore_InitializeComponents_AutoCadPublisherCoreInitializationError,
                                                  GetType().Name,
                                                  System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                  ex.Message));
            }
        }

        #endregion Method Help

        #region Method
        public void Publishing(VaultPublisherConfiguration.PublishingRequest publishingRequest)
        {
            try
            {
                if (publishingRequest == null)
                {
                    throw new ArgumentNullException(Properties.Resources.AutoCadPublisherCore_Publishing_PublishingRequestIsNull);
                }

                // The factory receives this core, so the chosen publisher can reach VPCCore,
                // PubEntity, VPCoreLogger and the temp file name list.
                AutoCadPublisherFactory.GetPublisher(this, publishingRequest)
                                       .Publishing();

            }
            catch (Exception ex)
            {
                string message = string.Format(Properties.Resources.AutoCadPublisherCore_Publishing_PublishingEntity,
                                               GetType().Name,
                                               System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                               ex.Message);
                // The null-conditional is needed because the null-request exception also lands
                // here; when an entity item exists, the inner message is added again after an
                // error line.
                if (publishingRequest?.PublishingEntityItem != null)
                {
                    message += string.Format(" error.\r\n{0}", ex.Message);
                }

                // Callers always get a plain Exception carrying only the formatted text, never the
                // original exception type.
                throw new Exception(message);
            }
        }

        public void ClosePublishingApplication()
        {
            try
            {
                // An empty array comes back when nothing matches, so the loop simply does nothing.
                var processes = Process.GetProcessesByName("acad");
                if (processes != null)
                {
                    foreach (var py in processes)
                    {
                        // If Kill or WaitForExit throws, the loop stops, later processes are left
                        // running and the empty catch hides the error.
                        py.Kill();
                        py.WaitForExit();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion Methods

        #region Properties

        internal VaultPublisherConfiguration.PublisherConfigurationCore VPCCore { get; private set; }

        internal VaultPublisherConfiguration.Logger VPCoreLogger { get; private set; }

        internal VaultPublisherConfiguration.PublishingEntity PubEntity { get; private set; }

        internal VaultPublisherConfiguration.Enums.PublishModuleTypes PublishModuleType =>
            PubEntity?.PublishModuleType ?? default;

        private PublisherFactory AutoCadPublisherFactory { get; set; } = null!;

        /// <summary>
        /// A null list yields false, because comparing a null Count with 0 is false.
        /// </summary>
        public bool IsTempPublishingFullFileNameUpdated => UpdatedTempPublishingFullFileNames?.Count > 0;

        public List<string> UpdatedTempPublishingFullFileNames { get; set; } = null!;

        #endregion Properties
    }
}
