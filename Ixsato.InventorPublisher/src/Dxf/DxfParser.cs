using System;
using System.Globalization;
using System.IO;

namespace Ixsato.InventorPublisher.Dxf
{
    internal class DxfParser
    {
        /// <summary>
        /// Empty input returns "", because opts is only seeded once a line has been read. Any
        /// exception is rethrown with the ErrorParsingDxfSettings resource text and the original
        /// message. This includes the one StringReader raises for null input.
        /// </summary>
        internal static string GetParsesOption(string dxfOptions)
        {
            try
            {
                // customizeFilename and useCustSetting are applied only together, at the end.
                // layerOptions holds one fragment per layer slot, so the output order follows slot
                // index, not the order of lines in the text.
                string customizeFilename = "";
                bool useCustSetting = false;
                // Parse this only when dxfOptions doesn't have 'FLAT PATTERN DXF' because of lack of support of SoftDoctor
                string[] layerOptions = new string[15];
                // Collects a "name;" entry for each layer that is switched off. It is passed by
                // ref so that every layer key adds to the same list.
                string invisibleLayersList = "";
                // Accumulates the format string. It stays empty until the first line that does not
                // contain "FLAT PATTERN DXF" is read.
                string opts = "";
                using (StringReader reader = new StringReader(dxfOptions))
                {
                    // At most one flag is true at a time. A key line is interpreted by the section
                    // most recently opened, and key lines before any header are ignored.
                    bool foundFPExportSelectOptions = false;
                    bool foundFlatpatternLayerOptions = false;
                    bool foundFlatpatternGeometryOptions = false;

                    string singleLine;
                    while ((singleLine = reader.ReadLine()) != null)
                    {
                        // Parse this only when dxfOptions doesn't have 'FLAT PATTERN DXF' because of lack of support of SoftDoctor
                        if (singleLine.Contains("FLAT PATTERN DXF"))
                        {
                            // Trace: if the first line is "FLAT PATTERN DXF?AcadVersion=2000",
                            // opts is still "" here, so the result is that line unchanged. After
                            // earlier lines, the line overwrites slot 0 and is appended after
                            // whatever opts and the other slots already hold.
                            layerOptions[0] = singleLine;
                            break;
                        }
                        if (string.IsNullOrWhiteSpace(opts))
                        {
                            // This seeds the prefix. The first appended option then produces "?&",
                            // which the final Replace turns into "?".
                            opts = "FLAT PATTERN DXF?";
                        }

                        // The first two headers must match the whole line exactly. The geometry
                        // header only needs to appear somewhere in the line.
                        if (singleLine.Equals("[FP EXPORT SELECT OPTIONS]"))
                        {
                            foundFPExportSelectOptions = true;
                            foundFlatpatternLayerOptions = false;
                            foundFlatpatternGeometryOptions = false;
                        }
                        else if (singleLine.Equals("[FLATPATTERN LAYER OPTIONS]"))
                        {
                            foundFPExportSelectOptions = false;
                            foundFlatpatternLayerOptions = true;
                            foundFlatpatternGeometryOptions = false;
                        }
                        else if (singleLine.Contains("[FLATPATTERN GEOMETRY OPTIONS]"))
                        {
                            foundFPExportSelectOptions = false;
                            foundFlatpatternLayerOptions = false;
                            foundFlatpatternGeometryOptions = true;
                        }
                        else
                        {
                            // The line is split at the first '='. The name is not trimmed, so a
                            // key with surrounding spaces matches no case below.
                            int temp = singleLine.IndexOf("=");
                            if (temp != -1)
                            {
                                string singleOptionName = singleLine.Substring(0, temp);
                                string singleOptionValue = singleLine.Substring(temp + 1);

                                if (foundFPExportSelectOptions)
                                {
                                    switch (singleOptionName)
                                    {
                                        case "AUTOCAD VERSION":
                                            // Only these exact values add an AcadVersion fragment.
                                            // Any other value adds nothing.
                                            switch (singleOptionValue)
                                            {
                                                case "AutoCAD 2013": opts += "&AcadVersion=2013"; break;
                                                case "AutoCAD 2010": opts += "&AcadVersion=2010"; break;
                                                case "AutoCAD 2007": opts += "&AcadVersion=2007"; break;
                                                case "AutoCAD 2004": opts += "&AcadVersion=2004"; break;
                                                case "AutoCAD 2000": opts += "&AcadVersion=2000"; break;
                                                case "R12": opts += "&AcadVersion=R12"; break;
                                            }
                                            break;
                                        case "USE CUSTOMIZE":
                                            // The check trims whitespace and ignores case.
                                            // Anything other than "yes" counts as false, and a
                                            // later line overrides an earlier one.
                                            useCustSetting = singleOptionValue.Trim().ToLower().Equals("yes");
                                            break;
                                        case "CUSTOMIZE FILE":
                                            // The value is stored as given, untrimmed. It is only
                                            // used when USE CUSTOMIZE is yes and the name is not
                                            // empty.
                                            customizeFilename = singleOptionValue;
                                            break;
                                    }
                                }
                                else if (foundFlatpatternLayerOptions)
                                {
                                    // English and Czech key names share a slot. A repeated key
                                    // overwrites that slot's fragment, while invisible layer names
                                    // keep accumulating in the list.
                                    switch (singleOptionName)
                                    {
                                        // Layer option values sorted so that SoftDoctor can import the DXF: Tangent, BendUp, BendDown, Arc centers, Outer, Inner, Roll
                                        case "Tangent Lines":
                                        case "Tečny":
                                            layerOptions[0] = LayerInfoParser("TangentLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Bend Lines (Front)":
                                        case "Čáry ohybu (přední)":
                                            layerOptions[1] = LayerInfoParser("BendUpLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Čáry ohybu (zadní)":
                                        case "Bend Lines (Back)":
                                            layerOptions[2] = LayerInfoParser("BendDownLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Tool Centers (Front)":
                                        case "Středy nástrojů (přední)":
                                            layerOptions[3] = LayerInfoParser("ToolCenterUpLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Tool Centers (Back)":
                                        case "Středy nástrojů (zadní)":
                                            layerOptions[4] = LayerInfoParser("ToolCenterDownLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Arc Centers":
                                        case "Středy oblouků":
                                            layerOptions[5] = LayerInfoParser("ArcCentersLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Outer Profile":
                                        case "Vnější profil":
                                            layerOptions[6] = LayerInfoParser("OuterProfileLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Inner Profile":
                                        case "Vnitřní profil":
                                            layerOptions[7] = LayerInfoParser("InteriorProfilesLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Feature Profile (Front)":
                                        case "Profil prvku (přední)":
                                            layerOptions[8] = LayerInfoParser("FeatureProfilesUpLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Profil prvku (zadní)":
                                        case "Feature Profile (Back)":
                                            layerOptions[9] = LayerInfoParser("FeatureProfilesDownLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Alternate Rep (Front)":
                                        case "Alternativní reprezentace (přední)":
                                            layerOptions[10] = LayerInfoParser("AltRepFrontLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Alternate Rep (Back)":
                                        case "Alternativní reprezentace (zadní)":
                                            layerOptions[11] = LayerInfoParser("AltRepBackLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Unconsumed Sketches":
                                        case "Nepoužité náčrty":
                                            layerOptions[12] = LayerInfoParser("UnconsumedSketchesLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Tečny svinutí":
                                        case "Tečna svinutí":
                                        case "Tangent Roll Lines":
                                            layerOptions[13] = LayerInfoParser("TangentRollLinesLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                        case "Přímky svinutí":
                                        case "Roll Lines":
                                            layerOptions[14] = LayerInfoParser("RollLinesLayer", singleOptionValue, ref invisibleLayersList);
                                            break;
                                    }
                                }
                                else if (foundFlatpatternGeometryOptions)
                                {
                                    switch (singleOptionName)
                                    {
                                        case "REBASE GEOMETRY":
                                            // The value becomes "TRUE" only for a trimmed,
                                            // case-insensitive "yes". bool.ToString gives "True"
                                            // or "False", which ToUpper turns into "TRUE" or
                                            // "FALSE".
                                            opts += "&RebaseGeometry=" + singleOptionValue.Trim().ToLower().Equals("yes").ToString().ToUpper();
                                            break;
                                        case "GROUP GEOMETRY":
                                            opts += "&MergeProfilesIntoPolyline=" + singleOptionValue.Trim().ToLower().Equals("yes").ToString().ToUpper();
                                            break;
                                        case "REPLACE SPLINE":
                                            opts += "&SimplifySplines=" + singleOptionValue.Trim().ToLower().Equals("yes").ToString().ToUpper();
                                            break;
                                        case "CHORD_TOLERANCE":
                                            opts += "&SplineTolerance=" + (ToDouble(singleOptionValue) / 10.0).ToString().Replace(",", ".").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Slots are appended in index order. Null slots (keys never seen) and empty
                // fragments (invisible layers or values with too few parts) add nothing.
                foreach (string s in layerOptions)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        opts += s;
                    }
                }

                if (invisibleLayersList.Length > 0)
                {
                    // The list ends in ";" because each entry carries one, for example "L1;L2;".
                    opts += "&InvisibleLayers=" + invisibleLayersList;
                }

                if (useCustSetting && (customizeFilename.Length > 0))
                {
                    // The file name is wrapped in single quotes exactly as it was read.
                    opts += string.Format("&CustomizeFilename='{0}'", customizeFilename);
                }
                // Example: "FLAT PATTERN DXF?&AcadVersion=2013&RebaseGeometry=TRUE" becomes "FLAT
                // PATTERN DXF?AcadVersion=2013&RebaseGeometry=TRUE". Every "?&" in the string is
                // replaced, not only the first.
                return opts.Replace("?&", "?");
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorParsingDxfSettings, ex.Message) );
            }
        }

        /// <summary>
        /// Builds the fragment for one layer from a value split on ';' with empty parts removed. At
        /// least four parts are needed and the first must contain ':', otherwise the method returns
        /// "". The layer name is the text before the first ':'. The part at index 2 supplies the
        /// line weight, with its decimal separator set to the current culture. The part at index 3
        /// supplies the color, with commas turned into semicolons. A first part ending in
        /// ":visibility=off" produces no fragment; its layer name is added once to
        /// invisibleLayersList instead.
        /// </summary>
        private static string LayerInfoParser(string cfgLayerName, string iniKeyValue, ref string invisibleLayersList)
        {
            string LayerInfoParser = "";
            try
            {
                string[] arrayValues = iniKeyValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                if (arrayValues.Length >= 4)
                {
                    int index = arrayValues[0].IndexOf(":");

                    if (index != -1)
                    {
                        if (arrayValues[0].ToLower().EndsWith(":visibility=off"))
                        {
                            // The entry includes the trailing ';' so that entries stay separated.
                            // The duplicate test is a case-insensitive substring search of the
                            // whole list.
                            string layerName = arrayValues[0].Substring(0, index) + ";";
                            if (!invisibleLayersList.ToUpper().Contains(layerName.ToUpper()))
                            {
                                invisibleLayersList += layerName;
                            }
                        }
                        else
                        {
                            // Example: cfgLayerName "TangentLayer" and value
                            // "L1:visibility=on;x;0.25;255,0,0" give
                            // "&TangentLayer=L1&TangentLayerLineWeight=0.25&TangentLayerColor=255;0;0"
                            // under a culture with a point separator.
                            LayerInfoParser += string.Format("&{0}={1}", cfgLayerName, arrayValues[0].Substring(0, index));
                            LayerInfoParser += string.Format("&{0}LineWeight={1}", cfgLayerName, arrayValues[2].Replace(",", ".").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                            LayerInfoParser += string.Format("&{0}Color={1}", cfgLayerName, arrayValues[3].Replace(",", ";"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is wrapped with the layer's configuration name, so the faulty key
                // can be traced.
                throw new Exception(string.Format(Properties.Resources.UnableToParseLayer, cfgLayerName, ex.Message));
            }

            return LayerInfoParser;
        }

        /// <summary>
        /// Reads a leading number leniently. Digits are kept, the first '.' or ',' becomes the
        /// current culture's decimal separator, and '-' counts only as the first character. Any
        /// other character, or a second separator, ends the scan. Null or blank input gives 0.
        /// Example: "-1.5mm" builds "-01.5" under a point culture and returns -1.5; "abc" stops at
        /// once and returns 0.
        /// </summary>
        private static double ToDouble(object value)
        {
            if (value == null)
            {
                return 0;
            }

            string result = value.ToString().Trim();

            if (string.IsNullOrEmpty(result))
            {
                return 0;
            }

            bool hadDecimals = false;

            // Starting from "0" means an input that begins with a separator, such as ".5", still
            // yields "0.5" under a point culture.
            string stringOut = "0";

            for (int i = 0; i < result.Length; i++)
            {
                bool stopLoop = false;

                switch (result.Substring(i, 1))
                {
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9": stringOut += result.Substring(i, 1); break;
                    case ",":
                    case ".":
                        if (hadDecimals)
                        {
                            stopLoop = true;
                            break;
                        }
                        else
                        {
                            hadDecimals = true;
                            stringOut += NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                        }
                        break;
                    case "-":
                        if (i == 0)
                        {
                            stringOut = "-" + stringOut;
                        }
                        else
                        {
                            stopLoop = true;
                        }
                        break;
                    default: stopLoop = true; break;
                }

                if (stopLoop)
                {
                    break;
                }
            }
            // The string is parsed with the current culture, which matches the separator inserted
            // during the scan.
            return Convert.ToDouble(stringOut);
        }
    }
}
