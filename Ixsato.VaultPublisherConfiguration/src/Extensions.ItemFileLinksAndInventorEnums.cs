/*
 * Extension methods on one partial static class that convert between the program's configuration
 * enums, their display texts and the Vault web-service link-type enums. Each GetDescription
 * overload maps an enum value to a text from Resources or to a fixed literal, and throws for
 * values outside its switch. Each matching string parser compares its input, ignoring case,
 * against those same GetDescription results and returns a fallback value when nothing matches,
 * except ToItemFileLink, which throws. Because the parsers read descriptions at call time,
 * changing a resource text changes which strings they accept. No state is shared between calls.
 */
using Autodesk.Connectivity.WebServices;
using System;
using System.ComponentModel;
using Autodesk.Connectivity.WebServicesTools;
using Vdf = Autodesk.DataManagement.Client.Framework;
using Autodesk.DataManagement.Client.Framework;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration
{
    public static partial class Extensions
    {

        #region EntityClassId

        /// <summary>
        /// Returns entityClassId based on Vault Entity ClassId
        /// </summary>
        /// <param name="vaultEntityClassId"></param>
        /// <returns></returns>
        public static EntityClassIds ToEntityClassIdByVaultClassId(this string vaultEntityClassId)
        {
            // NA is the result when the upper-cased input matches none of the five codes. For
            // example "custent" becomes "CUSTENT" and maps to CustomEntity, while "CUST" stays NA.
            EntityClassIds entityClassId = EntityClassIds.NA;
            // Upper-casing first makes the fixed codes match in any letter case, so "fldr" and
            // "Fldr" both give Folder. A null input throws NullReferenceException here, because
            // ToUpper is called on it.
            switch (vaultEntityClassId.ToUpper())
            {
                case "FILE":
                    entityClassId = EntityClassIds.File;
                    break;
                case "FLDR":
                    entityClassId = EntityClassIds.Folder;
                    break;
                case "ITEM":
                    entityClassId = EntityClassIds.Item;
                    break;
                // This method matches the fixed short codes in these case labels, whereas
                // ToEntityClassId below matches whatever EntityClassIds.GetDescription returns for
                // each value.
                case "CO":
                    entityClassId = EntityClassIds.ChangeOrder;
                    break;
                case "CUSTENT":
                    entityClassId = EntityClassIds.CustomEntity;
                    break;
            }
            return entityClassId;
        }

        /// <summary>
        /// Converts a string to the correct EntityClassId.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static EntityClassIds ToEntityClassId(this string value)
        {
            // NA is kept when no description matches, including for an empty string. A null value
            // throws NullReferenceException at the first Equals, because the call is made on the
            // input.
            EntityClassIds classId = EntityClassIds.NA;
            // The tests run in the order File, Folder, Item, ChangeOrder, CustomEntity, and the
            // first one that is equal wins. If two descriptions were ever identical, the later
            // value could not be produced.
            if (value.Equals(EntityClassIds.File.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                classId = EntityClassIds.File;
            }
            else if (value.Equals(EntityClassIds.Folder.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                classId = EntityClassIds.Folder;
            }
            else if (value.Equals(EntityClassIds.Item.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                classId = EntityClassIds.Item;
            }
            else if (value.Equals(EntityClassIds.ChangeOrder.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                classId = EntityClassIds.ChangeOrder;
            }
            else if (value.Equals(EntityClassIds.CustomEntity.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                classId = EntityClassIds.CustomEntity;
            }

            return classId;
        }
        #endregion EntityClassId


        #region ItemFileLinks

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this ItemFileLinks value)
        {
            // No initial value is needed: every case assigns the variable and the default branch
            // throws, so the compiler sees it as definitely assigned before the return.
            string description;
            switch (value)
            {
                // NA has its own description, so ToItemFileLink can turn that text back into NA
                // instead of throwing.
                case ItemFileLinks.NA:
                    description = Resources.NotAType;
                    break;
                case ItemFileLinks.Primary:
                    description = Resources.Primary;
                    break;
                case ItemFileLinks.PrimarySub:
                    description = Resources.PrimarySubComponent;
                    break;
                case ItemFileLinks.Secondary:
                    description = Resources.Secondary;
                    break;
                case ItemFileLinks.SecondarySub:
                    description = Resources.SecondarySubComponent;
                    break;
                case ItemFileLinks.StandardComponent:
                    description = Resources.StandardComponent;
                    break;
                case ItemFileLinks.Tertiary:
                    description = Resources.Tertiary;
                    break;
                case ItemFileLinks.Attachment:
                    description = Resources.Attachment;
                    break;
                default:
                    // Any number outside the eight named members, such as (ItemFileLinks)99,
                    // reaches this branch. The exception carries the parameter name and the
                    // offending value, with a null message so the framework's default text is
                    // used.
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts to itemfilelnktypopt.
        /// </summary>
        /// <param name="itemFileLink">The item file link.</param>
        /// <returns>ItemFileLnkTypOpt.</returns>
        public static ItemFileLnkTypOpt ToItemFileLnkTypOpt(this ItemFileLinks itemFileLink)
        {
            // Primary is both the starting value and the fallback. NA, Attachment and any unnamed
            // number all leave it unchanged, so they come back as Primary.
            ItemFileLnkTypOpt lnkTypOpt = ItemFileLnkTypOpt.Primary;
            switch (itemFileLink)
            {
                case ItemFileLinks.Primary:
                    lnkTypOpt = ItemFileLnkTypOpt.Primary;
                    break;
                case ItemFileLinks.PrimarySub:
                    lnkTypOpt = ItemFileLnkTypOpt.PrimarySub;
                    break;
                case ItemFileLinks.Secondary:
                    lnkTypOpt = ItemFileLnkTypOpt.Secondary;
                    break;
                case ItemFileLinks.SecondarySub:
                    lnkTypOpt = ItemFileLnkTypOpt.SecondarySub;
                    break;
                case ItemFileLinks.StandardComponent:
                    lnkTypOpt = ItemFileLnkTypOpt.StandardComponent;
                    break;
                case ItemFileLinks.Tertiary:
                    lnkTypOpt = ItemFileLnkTypOpt.Tertiary;
                    break;
                // Attachment has its own case label but only breaks, so the result stays Primary.
                case ItemFileLinks.Attachment:
                    break;
            }
            return lnkTypOpt;
        }

        /// <summary>
        /// Converts to ItemFileLinks.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>ItemFileLinks.</returns>
        /// <exception cref="System.ComponentModel.InvalidEnumArgumentException"></exception>
        public static ItemFileLinks ToItemFileLink(this string value)
        {
            // Each test compares against the current description, and the first match returns at
            // once. Attachment is tested first and NA last, so if descriptions ever collided the
            // earlier kind would win.
            if (value.Equals(ItemFileLinks.Attachment.GetDescription(), StringComparison.OrdinalIgnoreCase)) { return ItemFileLinks.Attachment; }
            if (value.Equals(ItemFileLinks.Primary.GetDescription(), StringComparison.OrdinalIgnoreCase)) { return ItemFileLinks.Primary; }
            if (value.Equals(ItemFileLinks.PrimarySub.GetDescription(), StringComparison.OrdinalIgnoreCase)) { return ItemFileLinks.PrimarySub; }
            if (value.Equals(ItemFileLinks.Secondary.GetDescription(), StringComparison.OrdinalIgnoreCase)) { return ItemFileLinks.Secondary; }
            if (value.Equals(ItemFileLinks.SecondarySub.GetDescription(), StringComparison.OrdinalIgnoreCase)) { return ItemFileLinks.SecondarySub; }
            if (value.Equals(ItemFileLinks.StandardComponent.GetDescription(), StringComparison.OrdinalIgnoreCase)) { return ItemFileLinks.StandardComponent; }
            if (value.Equals(ItemFileLinks.Tertiary.GetDescription(), StringComparison.OrdinalIgnoreCase)) { return ItemFileLinks.Tertiary; }
            if (value.Equals(ItemFileLinks.NA.GetDescription(), StringComparison.OrdinalIgnoreCase)) { return ItemFileLinks.NA; }

            // Unlike the other string parsers in this class, an unmatched input has no fallback
            // value. The input is passed as the format argument of the resource message. A null
            // input never gets here, because the first Equals call throws NullReferenceException.
            throw new InvalidEnumArgumentException(string.Format(Resources.TheValueIsNotSupportedTypeOfLinkFileToItem, value));
        }

        /// <summary>
        /// Converts to ItemFileLinks based on ItemFileLnkTyp.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>ItemFileLinks.</returns>
        public static ItemFileLinks ToItemFileLinkByItemFileLnkTypValue(this ItemFileLnkTyp value)
        {
            // NA is returned for any ItemFileLnkTyp member not listed below. This method never
            // returns Attachment or NA for the six listed kinds, so it reverses
            // ToItemFileLnkTypOpt only for those six.
            var itemFileLinks = ItemFileLinks.NA;
            switch (value)
            {
                case ItemFileLnkTyp.Primary:
                    itemFileLinks = ItemFileLinks.Primary;
                    break;
                case ItemFileLnkTyp.PrimarySub:
                    itemFileLinks = ItemFileLinks.PrimarySub;
                    break;
                case ItemFileLnkTyp.Secondary:
                    itemFileLinks = ItemFileLinks.Secondary;
                    break;
                case ItemFileLnkTyp.SecondarySub:
                    itemFileLinks = ItemFileLinks.SecondarySub;
                    break;
                case ItemFileLnkTyp.StandardComponent:
                    itemFileLinks = ItemFileLinks.StandardComponent;
                    break;
                case ItemFileLnkTyp.Tertiary:
                    itemFileLinks = ItemFileLinks.Tertiary;
                    break;
            }
            return itemFileLinks;
        }
        #endregion ItemFileLinks


        #region AcadPublishRange

        /// <summary>
        /// Gets the description for AutoCAD Publish Range
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this AutoCadPublishRanges value)
        {
            // The empty initial value is never returned: every case overwrites it and the default
            // branch throws.
            var description = String.Empty;
            switch (value)
            {
                case AutoCadPublishRanges.NA:
                    description = Resources.NotAType;
                    break;
                // All is described by the ModelAndLayouts resource, so the text shown for this
                // value is that resource's text.
                case AutoCadPublishRanges.All:
                    description = Resources.ModelAndLayouts;
                    break;
                case AutoCadPublishRanges.Model:
                    description = Resources.Model;
                    break;
                case AutoCadPublishRanges.Layouts:
                    description = Resources.Layouts;
                    break;
                case AutoCadPublishRanges.CustomLayoutSelection:
                    description = Resources.CustomLayoutSelection;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts a string to the correct AcadPublishRange.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>AutoCadPublishRanges.</returns>
        public static AutoCadPublishRanges ToAcadPublishRange(this string value)
        {
            // NA has no test of its own. Its description, and any other unmatched text, end up
            // here as the fallback NA.
            var acadRange = AutoCadPublishRanges.NA;
            // The checks run from CustomLayoutSelection down to All, and the first equal
            // description decides the result.
            if (value.Equals(AutoCadPublishRanges.CustomLayoutSelection.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                acadRange = AutoCadPublishRanges.CustomLayoutSelection;
            }
            else if (value.Equals(AutoCadPublishRanges.Layouts.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                acadRange = AutoCadPublishRanges.Layouts;
            }
            else if (value.Equals(AutoCadPublishRanges.Model.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                acadRange = AutoCadPublishRanges.Model;
            }
            else if (value.Equals(AutoCadPublishRanges.All.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                acadRange = AutoCadPublishRanges.All;
            }
            return acadRange;
        }
        #endregion AcadPublishRange


        #region InventorPublishRanges

        /// <summary>
        /// Gets the description for InventorPublishRange
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this InventorDrawingPublishRanges value)
        {
            string description;
            switch (value)
            {
                // NA maps to the same NotAType resource that the other enums in this class use for
                // their NA members.
                case InventorDrawingPublishRanges.NA:
                    description = Resources.NotAType;
                    break;
                case InventorDrawingPublishRanges.AllSheets:
                    description = Resources.AllSheets;
                    break;
                case InventorDrawingPublishRanges.CurrentSheet:
                    description = Resources.CurrentSheet;
                    break;
                case InventorDrawingPublishRanges.SheetRange:
                    description = Resources.SheetRange;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts a string to the correct InventorDrawingPublishRanges.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>InventorDrawingPublishRanges.</returns>
        public static InventorDrawingPublishRanges ToInvPublishRange(this string value)
        {
            // NA is not tested directly. Its description, like any unknown or empty text, returns
            // this fallback.
            InventorDrawingPublishRanges range = InventorDrawingPublishRanges.NA;
            // Matching ignores case and uses ordinal rules, so the input must equal the resource
            // text exactly apart from letter case. Surrounding spaces are not trimmed.
            if (value.Equals(InventorDrawingPublishRanges.AllSheets.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                range = InventorDrawingPublishRanges.AllSheets;
            }
            else if (value.Equals(InventorDrawingPublishRanges.CurrentSheet.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                range = InventorDrawingPublishRanges.CurrentSheet;
            }
            else if (value.Equals(InventorDrawingPublishRanges.SheetRange.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                range = InventorDrawingPublishRanges.SheetRange;
            }
            return range;
        }
        #endregion InventorPublishRanges


        #region PublishingApplications - AutoCad

        /// <summary>
        /// Gets the autocad publishing application description.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this AutoCadPublishingApplications value)
        {
            string description;
            switch (value)
            {
                // NA uses a resource text, while the three application values below use fixed
                // literals. Only NA's text can therefore change with the resources.
                case AutoCadPublishingApplications.NA:
                    description = Resources.NotAType;
                    break;
                case AutoCadPublishingApplications.AutoCad:
                    // These literals are not resources, so the parser below accepts the same text
                    // whatever resource texts are in use.
                    description = "AutoCAD";
                    break;
                case AutoCadPublishingApplications.AcCoreConsole:
                    description = "Ac core console";
                    break;
                case AutoCadPublishingApplications.TrueViewCoreConsole:
                    description = "TrueView core console";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts a string to the correct AutoCad publishing application.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>AutoCadPublishingApplications.</returns>
        public static AutoCadPublishingApplications ToAutoCadPublishingApplications(this string value)
        {
            var autocadPublishingApplication = AutoCadPublishingApplications.NA;
            // Worked case: "AC CORE CONSOLE" equals "Ac core console" when case is ignored and
            // gives AcCoreConsole. "AcCoreConsole" without spaces matches nothing and gives NA.
            if (value.Equals(AutoCadPublishingApplications.AcCoreConsole.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                autocadPublishingApplication = AutoCadPublishingApplications.AcCoreConsole;
            }
            else if (value.Equals(AutoCadPublishingApplications.AutoCad.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                autocadPublishingApplication = AutoCadPublishingApplications.AutoCad;
            }
            else if (value.Equals(AutoCadPublishingApplications.TrueViewCoreConsole.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                autocadPublishingApplication = AutoCadPublishingApplications.TrueViewCoreConsole;
            }
            return autocadPublishingApplication;
        }
        #endregion PublishingApplications - AutoCad


        #region PublishingApplications - Inventor

        /// <summary>
        /// Get the description for preferred Inventor Publishing Application.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this InventorPublishingApplications value)
        {
            string description;
            switch (value)
            {
                case InventorPublishingApplications.NA:
                    // As in the other overloads, NA is described by the shared NotAType resource,
                    // so parsing that text gives the fallback NA from the parser below.
                    description = Resources.NotAType;
                    break;
                case InventorPublishingApplications.Inventor:
                    description = Resources.InventorApplication;
                    break;
                case InventorPublishingApplications.VaultInventorServer:
                    description = Resources.VaultInventorServer;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts a string to the preferred inventor publishing application.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>InventorPublishingApplications.</returns>
        public static InventorPublishingApplications ToInventorPublishingApplication(this string value)
        {
            // NA is the fallback for any text that equals neither the Inventor description nor the
            // VaultInventorServer description.
            var preferredInventorPublishingApplications = InventorPublishingApplications.NA;
            if (value.Equals(InventorPublishingApplications.Inventor.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                preferredInventorPublishingApplications = InventorPublishingApplications.Inventor;
            }
            else if (value.Equals(InventorPublishingApplications.VaultInventorServer.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                preferredInventorPublishingApplications = InventorPublishingApplications.VaultInventorServer;
            }
            return preferredInventorPublishingApplications;
        }
        #endregion PublishingApplications - Inventor


        #region UpdateInventorDocuments

        /// <summary>
        /// Gets the description for the update inventor document types
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this UpdateInventorDocumentTypes value)
        {
            string description;
            switch (value)
            {
                case UpdateInventorDocumentTypes.NA:
                    // Together with the two cases below, this switch covers the three named
                    // members. Any other number reaches the default branch and throws.
                    description = Resources.NotAType;
                    break;
                case UpdateInventorDocumentTypes.UpdateDocuments:
                    description = Resources.UpdateDocuments;
                    break;
                case UpdateInventorDocumentTypes.DeferUpdate:
                    description = Resources.DeferUpdate;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts a string to the correct UpdateInventorDocumentType.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>UpdateInventorDocumentTypes.</returns>
        public static UpdateInventorDocumentTypes ToUpdateInventorDocumentTypes(this string value)
        {
            // DeferUpdate is tested before UpdateDocuments. Text matching neither gives NA.
            var invDocType = UpdateInventorDocumentTypes.NA;
            if (value.Equals(UpdateInventorDocumentTypes.DeferUpdate.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                invDocType = UpdateInventorDocumentTypes.DeferUpdate;
            }
            else if (value.Equals(UpdateInventorDocumentTypes.UpdateDocuments.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                invDocType = UpdateInventorDocumentTypes.UpdateDocuments;
            }
            return invDocType;
        }
        #endregion UpdateInventorDocuments


        #region Inventor publishing setting

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this GeoPublishSettingsTypes value)
        {
            string description;
            switch (value)
            {
                case GeoPublishSettingsTypes.NA:
                    description = Resources.NotAType;
                    break;
                // The iLogicScript and Configuration members use their own resource texts, and the
                // parser below matches those same texts.
                case GeoPublishSettingsTypes.iLogicScript:
                    description = Resources.PublishSettingsByILogicScript;
                    break;
                case GeoPublishSettingsTypes.Configuration:
                    description = Resources.PublishSettingsByConfiguration;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts to geopublishsettingstypes.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>GeoPublishSettingsTypes.</returns>
        public static GeoPublishSettingsTypes ToGeoPublishSettingsTypes(this string value)
        {
            // The result stays NA when the text matches neither of the two descriptions tested
            // below.
            GeoPublishSettingsTypes geoPublishSetting = GeoPublishSettingsTypes.NA;
            if (value.Equals(GeoPublishSettingsTypes.iLogicScript.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                geoPublishSetting = GeoPublishSettingsTypes.iLogicScript;
            }
            else if (value.Equals(GeoPublishSettingsTypes.Configuration.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                geoPublishSetting = GeoPublishSettingsTypes.Configuration;
            }
            return geoPublishSetting;
        }
        #endregion Inventor publishing setting


        #region Step Application Protocol

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this StepApplicationProtocol value)
        {
            string description;
            switch (value)
            {
                // This enum has no NA member in the switch, so only these three values have a
                // description. Any other number throws.
                case StepApplicationProtocol.DraftDriven:
                    description = Resources.Value203ConfigurationControlledDesign;
                    break;
                case StepApplicationProtocol.AutomaticDesignDIS:
                    description = Resources.Value214AutomotiveDesign;
                    break;
                case StepApplicationProtocol.AutomaticDesignIS:
                    description = Resources.Value242ManagedModelBased3DEngineering;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts a string to the correct StepApplicationProtocol.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>StepApplicationProtocol.</returns>
        public static StepApplicationProtocol ToStepApplicationProtocol(this string value)
        {
            // DraftDriven is the fallback, so an unmatched or empty string returns the same value
            // as an exact match for the DraftDriven description. A caller cannot tell the two
            // apart from the result.
            var stepApplicationProtocol = StepApplicationProtocol.DraftDriven;
            // The tests run in the order DraftDriven, AutomaticDesignDIS, AutomaticDesignIS, and
            // the first equal description wins.
            if (value.Equals(StepApplicationProtocol.DraftDriven.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                stepApplicationProtocol = StepApplicationProtocol.DraftDriven;
            }
            else if (value.Equals(StepApplicationProtocol.AutomaticDesignDIS.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                stepApplicationProtocol = StepApplicationProtocol.AutomaticDesignDIS;
            }
            else if (value.Equals(StepApplicationProtocol.AutomaticDesignIS.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                stepApplicationProtocol = StepApplicationProtocol.AutomaticDesignIS;
            }
            return stepApplicationProtocol;
        }
        #endregion Step Application Protocol


        #region True/False

        /// <summary>
        /// Gets the true/false description.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this BooleanValues value)
        {
            string description;
            switch (value)
            {
                // Only the two named members have descriptions. A cast number such as
                // (BooleanValues)2 throws.
                case BooleanValues.True:
                    description = Resources.True;
                    break;
                case BooleanValues.False:
                    description = Resources.False;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts a string to the true/false enum.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>BooleanValues.</returns>
        public static BooleanValues ToTrueFalseEnum(this string value)
        {
            // Only the True description gives True. The False description, an empty string and any
            // other text all give False. A null input throws at the Equals call.
            var trueFalse = BooleanValues.False;
            if (value.Equals(BooleanValues.True.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                trueFalse = BooleanValues.True;
            }
            return trueFalse;
        }

        /// <summary>
        /// Converts the enum value to boolean.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the value is True, <c>false</c> otherwise</returns>
        public static bool ToBoolean(this BooleanValues value)
        {
            // Only True gives true. False and any unnamed number give false, and this method never
            // throws, unlike GetDescription.
            bool returnValue = false;
            if (value == BooleanValues.True) { returnValue = true; }
            return returnValue;
        }
        #endregion True/False

        #region Supported raster formats

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this SupportedRasterFormats value)
        {
            string description;
            switch (value)
            {
                case SupportedRasterFormats.JPG:
                    // The descriptions are lowercase extensions without a leading dot and do not
                    // change with the resources.
                    description = "jpg";
                    break;
                case SupportedRasterFormats.BMP:
                    description = "bmp";
                    break;
                case SupportedRasterFormats.GIF:
                    description = "gif";
                    break;
                case SupportedRasterFormats.PNG:
                    description = "png";
                    break;
                case SupportedRasterFormats.TIFF:
                    description = "tiff";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts to supported raster formats enum.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>SupportedRasterFormats.</returns>
        public static SupportedRasterFormats ToSupportedRasterFormatsEnum(this string value)
        {
            // BMP is the fallback for any text that matches no format, and it is also the first
            // format tested.
            SupportedRasterFormats supportedRasterFormats = SupportedRasterFormats.BMP;
            // Worked case: "PNG" equals "png" when case is ignored and gives PNG. ".png" and
            // "jpeg" match nothing and fall back to BMP.
            if (value.Equals(SupportedRasterFormats.BMP.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                supportedRasterFormats = SupportedRasterFormats.BMP;
            }
            else if (value.Equals(SupportedRasterFormats.GIF.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                supportedRasterFormats = SupportedRasterFormats.GIF;
            }
            else if (value.Equals(SupportedRasterFormats.JPG.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                supportedRasterFormats = SupportedRasterFormats.JPG;
            }
            else if (value.Equals(SupportedRasterFormats.PNG.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                supportedRasterFormats = SupportedRasterFormats.PNG;
            }
            else if (value.Equals(SupportedRasterFormats.TIFF.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                supportedRasterFormats = SupportedRasterFormats.TIFF;
            }
            return supportedRasterFormats;
        }
        #endregion Supported raster formats

        #region Sheet name extensions

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value</exception>
        public static string GetDescription(this SheetNameExtensions value)
        {
            string description;
            switch (value)
            {
                // NA has a description like the other members, but the parser below never returns
                // NA from a match, only as its fallback.
                case SheetNameExtensions.NA:
                    description = Resources.NotAType;
                    break;
                case SheetNameExtensions.NumberOfSheet:
                    description = Resources.NumberOfSheet;
                    break;
                case SheetNameExtensions.NameOfSheet:
                    description = Resources.NameOfSheet;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return description;
        }

        /// <summary>
        /// Converts to sheetnameextensions enum.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>SheetNameExtensions.</returns>
        public static SheetNameExtensions ToSheetNameExtensionsEnum(this string value)
        {
            // NA is the fallback. NameOfSheet is tested before NumberOfSheet, so if their resource
            // texts were ever equal, NameOfSheet would be returned.
            SheetNameExtensions sheetNameExtension = SheetNameExtensions.NA;
            if (value.Equals(SheetNameExtensions.NameOfSheet.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                sheetNameExtension = SheetNameExtensions.NameOfSheet;
            }
            else if (value.Equals(SheetNameExtensions.NumberOfSheet.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                sheetNameExtension = SheetNameExtensions.NumberOfSheet;
            }

            return sheetNameExtension;
        }
        #endregion Sheet name extensions
    }
}
