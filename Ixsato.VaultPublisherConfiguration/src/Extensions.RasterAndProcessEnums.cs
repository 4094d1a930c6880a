/*
 * Converts several configuration enums to display text and back. Each enum has a GetDescription
 * extension that maps every listed member to fixed text or a Resources string. Any other value
 * makes it throw ArgumentOutOfRangeException. Each matching To… extension on string compares the
 * input with the description of each non-NA member in turn and returns the first match, or NA when
 * nothing matches. Parsing calls GetDescription for every candidate, so both directions stay in
 * step only while each description is distinct. A null string throws NullReferenceException at its
 * first Equals call.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration
{
    public static partial class Extensions
    {
        #region AutoCadDwgSupportVersions extension

        /// <summary>
        /// Maps each version member to its display label; NA takes its text from Resources, while
        /// the AutoCAD, Mechanical and DXF labels are literal strings that
        /// ToAutoCadDwgSupportVersions compares against.
        /// </summary>
        public static string GetDescription(this AutoCadDwgSupportVersions value)
        {
            // The discard arm catches any value not named here, such as an undefined integer cast
            // to the enum, and throws instead of returning a label; a member added to the enum
            // must get an arm here before either method can handle it.
            return value switch
            {
                AutoCadDwgSupportVersions.NA     => Resources.NotAType,
                AutoCadDwgSupportVersions.am6    => "AutoCAD Mechanical 6",
                AutoCadDwgSupportVersions.am2004 => "AutoCAD Mechanical 2004",
                AutoCadDwgSupportVersions.am2005 => "AutoCAD Mechanical 2005",
                AutoCadDwgSupportVersions.am2006 => "AutoCAD Mechanical 2006",
                AutoCadDwgSupportVersions.am2007 => "AutoCAD Mechanical 2007",
                AutoCadDwgSupportVersions.am2008 => "AutoCAD Mechanical 2008",
                AutoCadDwgSupportVersions.am2009 => "AutoCAD Mechanical 2009",
                AutoCadDwgSupportVersions.am2010 => "AutoCAD Mechanical 2010",
                AutoCadDwgSupportVersions.am2011 => "AutoCAD Mechanical 2011",
                AutoCadDwgSupportVersions.am2012 => "AutoCAD Mechanical 2012",
                AutoCadDwgSupportVersions.am2013 => "AutoCAD Mechanical 2013",
                AutoCadDwgSupportVersions.am2014 => "AutoCAD Mechanical 2014",
                AutoCadDwgSupportVersions.am2015 => "AutoCAD Mechanical 2015",
                AutoCadDwgSupportVersions.am2016 => "AutoCAD Mechanical 2016",
                AutoCadDwgSupportVersions.am2018 => "AutoCAD Mechanical 2018",
                AutoCadDwgSupportVersions.am2021 => "AutoCAD Mechanical 2021",
                AutoCadDwgSupportVersions.am2022 => "AutoCAD Mechanical 2022",
                AutoCadDwgSupportVersions.am2023 => "AutoCAD Mechanical 2023",
                AutoCadDwgSupportVersions.am2024 => "AutoCAD Mechanical 2024",
                AutoCadDwgSupportVersions.am2025 => "AutoCAD Mechanical 2025",
                AutoCadDwgSupportVersions.am2026 => "AutoCAD Mechanical 2026",
                AutoCadDwgSupportVersions.am2027 => "AutoCAD Mechanical 2027",
                AutoCadDwgSupportVersions.R14    => "R14/LT98/LT97",
                AutoCadDwgSupportVersions.ac2000 => "AutoCAD 2000",
                AutoCadDwgSupportVersions.ac2004 => "AutoCAD 2004",
                AutoCadDwgSupportVersions.ac2007 => "AutoCAD 2007",
                AutoCadDwgSupportVersions.ac2010 => "AutoCAD 2010",
                AutoCadDwgSupportVersions.ac2013 => "AutoCAD 2013",
                AutoCadDwgSupportVersions.ac2018 => "AutoCAD 2018",
                AutoCadDwgSupportVersions.DXF_V_R12 => "AutoCAD R12/LT2 DXF",
                AutoCadDwgSupportVersions.DXF_V_2000 => "AutoCAD 2000 DXF",
                AutoCadDwgSupportVersions.DXF_V_2004 => "AutoCAD 2004 DXF",
                AutoCadDwgSupportVersions.DXF_V_2007 => "AutoCAD 2007 DXF",
                AutoCadDwgSupportVersions.DXF_V_2010 => "AutoCAD 2010 DXF",
                AutoCadDwgSupportVersions.DXF_V_2013 => "AutoCAD 2013 DXF",
                AutoCadDwgSupportVersions.DXF_V_2018 => "AutoCAD 2018 DXF",
                _   => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };
        }

        /// <summary>
        /// Turns a label back into its version by testing it against GetDescription of every member
        /// in turn; for example "AUTOCAD MECHANICAL 2010" fails the R14, AutoCAD and earlier
        /// Mechanical tests, then matches am2010 because the comparison ignores case.
        /// </summary>
        public static AutoCadDwgSupportVersions ToAutoCadDwgSupportVersions(this string value)
        {
            // NA is the result for any string that equals no label, so callers cannot tell an
            // unknown label from one that is simply absent.
            var type = AutoCadDwgSupportVersions.NA;

            // AutoCAD
            if (value.Equals(AutoCadDwgSupportVersions.R14.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.R14;
            // The R14 test above is a separate if statement, so this chain still runs after an R14
            // match; none of its labels equal the R14 text, so every test fails and R14 stays as
            // the result.
            if (value.Equals(AutoCadDwgSupportVersions.ac2000.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.ac2000;
            else if (value.Equals(AutoCadDwgSupportVersions.ac2004.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.ac2004;
            else if (value.Equals(AutoCadDwgSupportVersions.ac2007.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.ac2007;
            else if (value.Equals(AutoCadDwgSupportVersions.ac2010.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.ac2010;
            else if (value.Equals(AutoCadDwgSupportVersions.ac2013.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.ac2013;
            else if (value.Equals(AutoCadDwgSupportVersions.ac2018.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.ac2018;

            // AutoCAD Mechanical
            else if (value.Equals(AutoCadDwgSupportVersions.am6.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am6;
            else if (value.Equals(AutoCadDwgSupportVersions.am2004.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2004;
            else if (value.Equals(AutoCadDwgSupportVersions.am2005.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2005;
            else if (value.Equals(AutoCadDwgSupportVersions.am2006.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2006;
            else if (value.Equals(AutoCadDwgSupportVersions.am2007.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2007;
            else if (value.Equals(AutoCadDwgSupportVersions.am2008.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2008;
            else if (value.Equals(AutoCadDwgSupportVersions.am2009.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2009;
            else if (value.Equals(AutoCadDwgSupportVersions.am2010.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2010;
            else if (value.Equals(AutoCadDwgSupportVersions.am2011.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2011;
            else if (value.Equals(AutoCadDwgSupportVersions.am2012.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2012;
            else if (value.Equals(AutoCadDwgSupportVersions.am2013.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2013;
            else if (value.Equals(AutoCadDwgSupportVersions.am2014.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2014;
            else if (value.Equals(AutoCadDwgSupportVersions.am2015.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2015;
            else if (value.Equals(AutoCadDwgSupportVersions.am2016.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2016;
            else if (value.Equals(AutoCadDwgSupportVersions.am2018.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2018;
            else if (value.Equals(AutoCadDwgSupportVersions.am2021.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2021;
            else if (value.Equals(AutoCadDwgSupportVersions.am2022.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2022;
            else if (value.Equals(AutoCadDwgSupportVersions.am2023.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2023;
            else if (value.Equals(AutoCadDwgSupportVersions.am2024.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2024;
            else if (value.Equals(AutoCadDwgSupportVersions.am2025.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2025;
            else if (value.Equals(AutoCadDwgSupportVersions.am2026.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2026;
            else if (value.Equals(AutoCadDwgSupportVersions.am2027.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.am2027;

            // AutoCAD DXF
            else if (value.Equals(AutoCadDwgSupportVersions.DXF_V_R12.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.DXF_V_R12;
            else if (value.Equals(AutoCadDwgSupportVersions.DXF_V_2000.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.DXF_V_2000;
            else if (value.Equals(AutoCadDwgSupportVersions.DXF_V_2004.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.DXF_V_2004;
            else if (value.Equals(AutoCadDwgSupportVersions.DXF_V_2007.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.DXF_V_2007;
            else if (value.Equals(AutoCadDwgSupportVersions.DXF_V_2010.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.DXF_V_2010;
            else if (value.Equals(AutoCadDwgSupportVersions.DXF_V_2013.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.DXF_V_2013;
            else if (value.Equals(AutoCadDwgSupportVersions.DXF_V_2018.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AutoCadDwgSupportVersions.DXF_V_2018;

            // Equals compares whole strings, so "AutoCAD 2000 DXF" reaches DXF_V_2000 and not
            // ac2000, even though the AutoCAD text is a prefix of the DXF text.
            return type;
        }

        #endregion

        #region RasterPublicationMethods extension
        /// <summary>
        /// Gives the label for a raster publication method; every label, NA's included, comes from
        /// Resources, so the text depends on what Resources returns at call time.
        /// </summary>
        public static string GetDescription(this RasterPublicationMethods value)
        {
            // The discard arm throws for any value other than the three named members.
            return value switch
            {
                RasterPublicationMethods.NA => Resources.NotAType,
                RasterPublicationMethods.BitmapMethod => Resources.ScreenshotsMethod,
                RasterPublicationMethods.PdfMethod => Resources.ConvertPdfToBitmap,
                _   => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };
        }

        /// <summary>
        /// Finds the publication method whose Resources label equals the input, ignoring case, and
        /// falls back to NA.
        /// </summary>
        public static RasterPublicationMethods ToRasterPublicationMethods(this string value)
        {
            // Stays NA for unmatched input, including the NA label itself, unless that text equals
            // another member's label.
            var type = RasterPublicationMethods.NA;

            // BitmapMethod is tested before PdfMethod, so if both Resources strings were ever
            // equal, the input would always parse as BitmapMethod.
            if (value.Equals(RasterPublicationMethods.BitmapMethod.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = RasterPublicationMethods.BitmapMethod;
            else if (value.Equals(RasterPublicationMethods.PdfMethod.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = RasterPublicationMethods.PdfMethod;

            // A label parses back to its member only while Resources returns the same text that
            // produced it.
            return type;
        }
        #endregion
        #region RasterSourceDocumentTypes extension
        /// <summary>
        /// Gives the Resources label for the raster source document type; only NA, Drawing and
        /// Model have arms here.
        /// </summary>
        public static string GetDescription(this RasterSourceDocumentTypes value)
        {
            // Any value outside the three named members throws ArgumentOutOfRangeException.
            return value switch
            {
                RasterSourceDocumentTypes.NA => Resources.NotAType,
                RasterSourceDocumentTypes.Drawing => Resources.InventorDrawing,
                RasterSourceDocumentTypes.Model => Resources.InventorModel,
                _   => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };
        }

        /// <summary>
        /// Parses a source document label by comparing it, ordinal and case-insensitive, with the
        /// Drawing label and then the Model label.
        /// </summary>
        public static RasterSourceDocumentTypes ToRasterSourceDocumentTypes(this string value)
        {
            // NA is returned when neither label matches.
            var type = RasterSourceDocumentTypes.NA;

            // The order of tests decides the result only if two labels are equal; with distinct
            // labels each input matches at most one member.
            if (value.Equals(RasterSourceDocumentTypes.Drawing.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = RasterSourceDocumentTypes.Drawing;
            else if (value.Equals(RasterSourceDocumentTypes.Model.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = RasterSourceDocumentTypes.Model;

            // Round trip holds for Drawing and Model: GetDescription followed by this method
            // returns the starting member.
            return type;
        }
        #endregion

        #region AddingEntitiesTypes extension
        /// <summary>
        /// Gives the Resources label for each way of adding entities; NA, AddEntities,
        /// RelatedEntities and EntitiesAttachments are the values with arms.
        /// </summary>
        public static string GetDescription(this AddingEntitiesTypes value)
        {
            // Any other value reaches the discard arm and throws.
            return value switch
            {
                AddingEntitiesTypes.NA => Resources.NotAType,
                AddingEntitiesTypes.AddEntities => Resources.AddEntities,
                AddingEntitiesTypes.RelatedEntities => Resources.AddRelatedEntities,
                AddingEntitiesTypes.EntitiesAttachments => Resources.AddEntitiessAttachments,
                _   => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };
        }

        /// <summary>
        /// Parses a label into one of the adding-entities members by testing AddEntities,
        /// RelatedEntities and EntitiesAttachments in that order.
        /// </summary>
        public static AddingEntitiesTypes ToAddingEntitiesTypes(this string value)
        {
            // Unmatched input leaves the result at NA.
            var type = AddingEntitiesTypes.NA;

            // Each test reads the label again through GetDescription, so the comparison always
            // uses the current Resources text.
            if (value.Equals(AddingEntitiesTypes.AddEntities.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AddingEntitiesTypes.AddEntities;
            else if (value.Equals(AddingEntitiesTypes.RelatedEntities.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AddingEntitiesTypes.RelatedEntities;
            else if (value.Equals(AddingEntitiesTypes.EntitiesAttachments.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = AddingEntitiesTypes.EntitiesAttachments;

            // The first matching member wins; later tests are skipped by the else chain.
            return type;
        }

        #endregion
        #region CustomProcessTypesextension
        /// <summary>
        /// Gives the Resources label for each custom process stage: three application stages, two
        /// job stages and NA.
        /// </summary>
        public static string GetDescription(this CustomProcessTypes value)
        {
            // The discard arm throws ArgumentOutOfRangeException for any value without a named
            // arm.
            return value switch
            {
                CustomProcessTypes.NA => Resources.NotAType,
                CustomProcessTypes.PreProcessApplication => Resources.PreApplicationsProcesses,
                CustomProcessTypes.ApplicationProcess => Resources.ApplicationProcesses,
                CustomProcessTypes.PostProcessApplication => Resources.PostApplicationsProcesses,
                CustomProcessTypes.PreProcessJob => Resources.PreJobsProcesses,
                CustomProcessTypes.PostProcessJob => Resources.PostJobsProcesses,

                _   => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };
        }

        /// <summary>
        /// Parses a process stage label by checking the three application stages and then the two
        /// job stages.
        /// </summary>
        public static CustomProcessTypes ToCustomProcessTypes(this string value)
        {
            // NA is returned for any label that matches none of the five stages.
            var type = CustomProcessTypes.NA;

            // Comparison is ordinal and ignores case, so labels differing only in letter case
            // still match.
            if (value.Equals(CustomProcessTypes.PreProcessApplication.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = CustomProcessTypes.PreProcessApplication;
            else if (value.Equals(CustomProcessTypes.ApplicationProcess.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = CustomProcessTypes.ApplicationProcess;
            else if (value.Equals(CustomProcessTypes.PostProcessApplication.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = CustomProcessTypes.PostProcessApplication;

            else if (value.Equals(CustomProcessTypes.PreProcessJob.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = CustomProcessTypes.PreProcessJob;
            else if (value.Equals(CustomProcessTypes.PostProcessJob.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = CustomProcessTypes.PostProcessJob;

            // All five tests form one else chain, so at most one assignment runs.
            return type;
        }

        #endregion

        
        #region InventorViewTypes extension
        /// <summary>
        /// Gives the Resources label for each Inventor view direction; Iso and six axis views have
        /// arms besides NA.
        /// </summary>
        public static string GetDescription(this InventorViewTypes value)
        {
            // Any value not named here makes the discard arm throw.
            return value switch
            {
                InventorViewTypes.NA => Resources.NotAType,
                InventorViewTypes.Iso => Resources.IsoViewF4ViewInInventor,
                InventorViewTypes.Front => Resources.FrontView,
                InventorViewTypes.Top => Resources.TopView,
                InventorViewTypes.Bottom => Resources.BottomView,
                InventorViewTypes.Back => Resources.BackView,
                InventorViewTypes.Left => Resources.LeftView,
                InventorViewTypes.Right => Resources.RightView,

                _   => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };
        }

        /// <summary>
        /// Parses a view label by testing Iso, Front, Top, Bottom, Back, Left and Right in that
        /// order, ignoring case.
        /// </summary>
        public static InventorViewTypes ToInventorViewTypes(this string value)
        {
            // NA is returned when the input equals none of the seven view labels.
            var type = InventorViewTypes.NA;

            // Every candidate calls GetDescription, so up to seven Resources lookups run for one
            // unmatched input.
            if (value.Equals(InventorViewTypes.Iso.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = InventorViewTypes.Iso;
            else if (value.Equals(InventorViewTypes.Front.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = InventorViewTypes.Front;
            else if (value.Equals(InventorViewTypes.Top.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = InventorViewTypes.Top;
            else if (value.Equals(InventorViewTypes.Bottom.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = InventorViewTypes.Bottom;
            else if (value.Equals(InventorViewTypes.Back.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = InventorViewTypes.Back;
            else if (value.Equals(InventorViewTypes.Left.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = InventorViewTypes.Left;
            else if (value.Equals(InventorViewTypes.Right.GetDescription(), StringComparison.OrdinalIgnoreCase)) type = InventorViewTypes.Right;

            // For each view member with an arm, GetDescription followed by this method returns the
            // starting member, as long as the labels are distinct.
            return type;
        }

        #endregion
    }


}
