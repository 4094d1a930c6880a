/*
 * Reads Vault numbering schemes for an entity class and asks Vault to generate new numbers from
 * one of them. Both methods reach Vault through the connection held by the shared core given to
 * the base service. GetNumberSchemes wraps each scheme with the requested entity class, and
 * GenerateNumbers switches on that class to pick the Vault service. Any failure is rethrown as a
 * new Exception whose localized message names the class, the method and the original error.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Autodesk.Connectivity.WebServices;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    public class NumberingLibrary : BaseService
    {
        public NumberingLibrary(PublisherConfigurationCore vpcCore) : base(vpcCore)
        {
        }

        /// <summary>
        /// Get Vault numbering schemes for the entity class
        /// </summary>
        /// <param name="entityClassId"></param>
        /// <param name="numSchmType"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public List<NumberingSchemeNamingItem?> GetNumberSchemes(EntityClassIds entityClassId, NumSchmType numSchmType = default)
        {
            var namingStandards = new List<NumberingSchemeNamingItem?>();

            try
            {
                // The entity class enum is converted to Vault's own class id. When the caller
                // omits numSchmType, its default enum value is sent.
                var numSchmtS = VPCCore.Connection.WebServiceManager.NumberingService.GetNumberingSchemes(entityClassId.ToVaultEntityClassId(), numSchmType);
                // A null or empty array from Vault gives an empty list rather than an error.
                if (numSchmtS != null && numSchmtS.Length > 0)
                {
                    for (int i = 0; i < numSchmtS.Length; i++)
                    {
                        // Each scheme is tagged with the requested entity class, which
                        // GenerateNumbers later switches on.
                        namingStandards.Add(new NumberingSchemeNamingItem(numSchmtS[i], entityClassId));
                    }
                }
                return namingStandards;
            }
            catch (Exception ex)
            {
                string errMessage = string.Format(Properties.Resources.ErrorObtainNumericSchemasFromVault, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                // Only the original message text is carried over; the caught exception is not
                // attached as an inner exception.
                throw new Exception(errMessage);
            }
        }

        /// <summary>
        /// Generate a number according the numbering scheme
        /// </summary>
        /// <param name="numberingScheme"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public List<string> GenerateNumbers(NumberingSchemeNamingItem numberingScheme, decimal numberForReservation = 1)
        {
            var numberList = new List<string>();

            try
            {
                switch (numberingScheme.EntityClassId)
                {
                    case EntityClassIds.File:
                        // The counter is compared with a decimal, so a fractional count rounds up:
                        // 2.5 runs for i = 0, 1, 2 and gives three numbers. Zero or a negative
                        // count gives none. Each pass is a separate Vault call.
                        for (int i = 0; i < numberForReservation; i++)
                        {
                            // File numbers use the scheme id plus the item's field values.
                            numberList.Add(VPCCore.Connection.WebServiceManager.DocumentService.GenerateFileNumber(numberingScheme.NumberingScheme.SchmID, numberingScheme.NumberingSchemeFields.ToArray()));
                        }
                        break;
                    case EntityClassIds.ChangeOrder:
                        for (int i = 0; i < numberForReservation; i++)
                        {
                            // Change order numbers use only the scheme id; the item's fields are
                            // not sent.
                            numberList.Add(VPCCore.Connection.WebServiceManager.ChangeOrderService.GetChangeOrderNumberBySchemeId(numberingScheme.NumberingScheme.SchmID));
                        }
                        break;
                    // All these classes fall through to an empty list without calling Vault.
                    case EntityClassIds.NA:
                    case EntityClassIds.Folder:
                    case EntityClassIds.Workflow:
                    case EntityClassIds.Item:
                    case EntityClassIds.Customer:
                    case EntityClassIds.Supplier:
                    case EntityClassIds.Plant:
                    case EntityClassIds.CustomEntity:
                    default:
                        break;
                }

                return numberList;
            }
            catch (Exception ex)
            {
                // The scheme item itself is placed into the message through its string form.
                string errMessage = string.Format(Properties.Resources.UnableToGetANumberFromTheNumberingScheme,
                     GetType().Name, MethodBase.GetCurrentMethod().Name, numberingScheme, ex.Message);
                throw new Exception(errMessage);
            }
        }
    }
}
