/*
 * Entry point for publishing Inventor files. It keeps the configuration core, publishing entity,
 * logger and an optional Inventor server object for publishers to share. Publishing hands each
 * request to the publisher chosen by the factory. The factory and the shared list of updated
 * temporary file names are made in the constructor, and each new CommonInventorPublisher empties
 * that list.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ixsato.InventorPublisher
{
    public class InventorPublisherCore
    {
        #region Constructors

        public InventorPublisherCore(
            PublisherConfigurationCore vpcCore,
            PublishingEntity publishingEntity,
            Logger vpCoreLogger,
            Object inventorServerObject)
        {
            VPCCore = vpcCore;
            PubEntity = publishingEntity;
            VPCoreLogger = vpCoreLogger;
            this.InventorServerObject = inventorServerObject;

            // Must run in the constructor, because the publisher constructor clears
            // UpdatedTempPublishingFullFileNames and that list is created here.
            InitializeComponents();
        }
        #endregion Constructors

        #region Methods

        private void InitializeComponents()
        {
            try
            {
                InventorPublisherFactory = new PublisherFactory();
                UpdatedTempPublishingFullFileNames = new List<string>();
            }
            catch (Exception ae)
            {
                throw new Exception(
                    string.Format(Properties.Resources.InventorPublisherCoreInitializationError, GetType().Name, MethodBase.GetCurrentMethod().Name, ae.Message));
            }
        }

        /// <summary>
        /// Use the publising request
        /// </summary>
        /// <param name="publishingRequest"></param>
        public void Publishing(PublishingRequest publishingRequest)
        {
            try
            {
                // A null request also ends up in the catch below, so every failure reaches the
                // caller as a plain Exception.
                if (publishingRequest == null)
                {
                    throw new ArgumentNullException(Properties.Resources.PublishingRequestIsNULL);
                }

                InventorPublisherFactory.GetPublisher(this, publishingRequest).Publishing();
            }
            catch (Exception ae)
            {
                var msg = string.Format(
                    Properties.Resources.PublishingEntity,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ae.Message);

                // When the request names an entity item, the original message is appended a second
                // time after " error." and a line break; the new exception carries only this text.
                if (publishingRequest?.PublishingEntityItem != null)
                {
                    msg += $" error.\r\n{ae.Message}";
                }

                throw new Exception(msg);
            }
        }
        #endregion Methods

        #region Properties

        internal PublisherConfigurationCore VPCCore { get; private set; }

        internal Logger VPCoreLogger { get; private set; }

        internal PublishingEntity PubEntity { get; private set; }

        /// <summary>
        /// Whatever object the host passes in; CommonInventorPublisher.InvServer uses it only when
        /// it is an InventorServer.
        /// </summary>
        internal Object InventorServerObject { get; private set; }

        internal PublishModuleTypes PublishModuleType
        {
            get
            {
                // Unknown when there is no entity, otherwise the entity's own module type.
                if (PubEntity == null)
                {
                    return PublishModuleTypes.Unknown;
                }

                return PubEntity.PublishModuleType;
            }
        }

        private PublisherFactory InventorPublisherFactory { get; set; }

        /// <summary>
        /// True, if any temporary publishing file name are updated.
        /// For example check in the Temparary files foldeer for JobProcessor
        /// </summary>
        public bool IsTempPublishingFullFileNameUpdated
        {
            get
            {
                // False when the list is null or empty.
                return UpdatedTempPublishingFullFileNames?.Count > 0;
            }
        }

        /// <summary>
        /// List of all updated temporary publishing file names
        /// </summary>
        public List<string> UpdatedTempPublishingFullFileNames { get; set; }

        #endregion Properties
    }
}
