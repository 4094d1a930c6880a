using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ixsato.FilePathBuilder
{
    /// <summary>
    /// Maps a published document to the destination folder chosen by TargetStructure; every layout
    /// goes through RemoveIncorrectChars before being returned.
    /// </summary>
    public class Builder
    {
        /// <summary>
        /// Returns created file path
        /// </summary>
        /// <param name="targetStructure"> selected target structure </param>
        /// <param name="publishRoot"> root folder for publish </param>
        /// <param name="fileName"> name of the document </param>
        /// <param name="fullPath"> full path of the document in PDM </param>
        /// <returns> created file path </returns>
        /// <exception cref="Exception"> may occur when the path cannot be created </exception>
        public static string GetPath(TargetStructure targetStructure, string publishRoot, string fileName = null, string number = null, string fullPath = null)
        {
            try
            {
                string path = "";

                switch (targetStructure)
                {
                    case TargetStructure.FlatList:
                        path = GetFlatListPath(publishRoot);
                        break;
                    case TargetStructure.FolderHirearchy:
                        path = GetFolderHirearchyPath(publishRoot, fullPath);
                        break;
                    case TargetStructure.XX_XX_XXXXXXXX:
                        path = GetXX_XX_XXXXXXXXPath(publishRoot, fileName);
                        break;
                    case TargetStructure.XX_XXXXXXXX:
                        path = GetXX_XXXXXXXXPath(publishRoot, fileName);
                        break;
                    case TargetStructure.EcoNumber:
                        path = GetDateNowEcoNumberPath(publishRoot, number);
                        break;
                    case TargetStructure.XXX_XX:
                        path = GetXXX_XXPath(publishRoot, fileName);
                        break;
                    case TargetStructure.X_XX_XX_XX:
                        path = GetX_XX_XX_XXPath(publishRoot, fileName);
                        break;
                    case TargetStructure.XX_XX_XX_XXXXXXXXX:
                        path = GetXX_XX_XX_XXXXXXXXXPath(publishRoot, fileName);
                        break;
                    default:
                        break;
                }

                // A value outside the enum leaves path empty, and that empty string is what
                // reaches RemoveIncorrectChars.
                return RemoveIncorrectChars(path);
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception carrying only the inner message; the original
                // type, stack and InnerException are not kept.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Removes incorrect chars
        /// </summary>
        private static string RemoveIncorrectChars(string path)
        {
            string directoryPath = string.Empty;
            // Strips characters that cannot appear anywhere in a path, then splits off the root so
            // that it is never split or trimmed as a segment. Only the leading root is cut: a root
            // such as "/" also occurs between the segments.
            string withoutInvalidChars = Path.GetInvalidPathChars().Aggregate(path, (current, c) => current.Replace(c.ToString(), string.Empty));
            string drive = Directory.GetDirectoryRoot(withoutInvalidChars);
            string substring = withoutInvalidChars.StartsWith(drive, StringComparison.OrdinalIgnoreCase) ? withoutInvalidChars.Substring(drive.Length) : withoutInvalidChars;

            // A bare root with nothing after it is returned as given, without the segment cleanup
            // below.
            if (string.IsNullOrWhiteSpace(substring))
                return path;

            // Splits on backslash and the platform's separator, so each folder name can be trimmed
            // on its own. A trailing separator yields a final empty segment, which is left alone.
            var dirs = substring.Split(@"\"[0], Path.DirectorySeparatorChar);
            if (dirs.Length > 0)
            {
                for (int i = 0; i < dirs.Length; i++)
                {
                    if (!string.IsNullOrWhiteSpace(dirs[i]))
                    {
                        // Windows does not allow a folder name to end in a dot or a space, so
                        // these are trimmed. Example: "Pub\AB. \CD" becomes segments "Pub", "AB",
                        // "CD".
                        dirs[i] = dirs[i].Trim().TrimEnd('\\', '.', ',', ';').Trim();
                    }
                }
                directoryPath = Path.Combine(drive, Path.Combine(dirs));
            }
            // Adding a separator and then calling GetDirectoryName gives back the whole combined
            // path without a trailing slash. Example: "C:\Pub\AB\CD" becomes "C:\Pub\AB\CD\", and
            // GetDirectoryName returns "C:\Pub\AB\CD".
            if (!directoryPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                directoryPath = directoryPath + Path.DirectorySeparatorChar;
            }

            return Path.GetDirectoryName(directoryPath);
        }

        #region Private builder methods to create paths

        /// <summary>
        /// Returns path
        /// </summary>
        /// <param name="publishRoot"> root folder for publish </param>
        /// <returns> created path </returns>
        private static string GetFlatListPath(string publishRoot)
        {
            string path = string.Empty;

            try
            {
                CheckPublishRoot(publishRoot);

                return publishRoot;
            }
            catch (Exception ex)
            {
                throw new Exception("Error during getting FlatListPath. " + ex.Message);
            }
        }

        /// <summary>
        /// Return path
        /// </summary>
        /// <param name="publishRoot"> root folder for publish </param>
        /// <param name="path">full identifed path in PDM</param>
        /// <returns> created path </returns>
        private static string GetFolderHirearchyPath(string publishRoot, string path)
        {
            string directory = string.Empty;

            try
            {
                CheckPublishRoot(publishRoot);
                CheckFullPath(path);

                // The '$' is trimmed first, then the leading '/', so a path like "$/Proj/Parts"
                // becomes "Proj\Parts". If it kept a leading separator, Path.Combine would treat
                // it as rooted and drop publishRoot.
                path = path.TrimStart('$');
                path = path.TrimStart('/');
                path = path.Replace('/', '\\');

                directory = Path.Combine(publishRoot, path);

                return directory;
            }
            catch (Exception ex)
            {
                throw new Exception("Error during getting folder hirearchy path. " + ex.Message);
            }
        }

        /// <summary>
        /// Return created path
        /// </summary>
        /// <param name="publishRoot">root folder for publish</param>
        /// <param name="fileName">name of document</param>
        /// <returns>NN_NN_NNNNNNNN</returns>
        private static string GetXX_XX_XXXXXXXXPath(string publishRoot, string fileName)
        {
            string directory = string.Empty;
            string extension = Path.GetExtension(fileName);
            string extensionAdd = "";

            if (!directory.EndsWith(@"\"))
                directory = directory + @"\";

            string givenFilename = GetFileNameWithoutInvalidPathChars(Path.GetFileNameWithoutExtension(fileName), '_');
            // Uses the first two characters as the first folder and characters 3 and 4 as the
            // second. Missing parts become "__". Example: "AB12_x.pdf" gives "AB\12\"; "A.pdf"
            // gives "__\__\".
            string add_1 = $"{ (givenFilename.Length >= 2 ? givenFilename.Substring(0, 2) : "__")}\\";
            string add_2 = $"{extensionAdd}{add_1}{ (givenFilename.Length >= 4 ? givenFilename.Substring(2, 2) : "__")}\\";

            return Path.Combine(publishRoot, add_2);
        }

        /// <summary>
        /// Return created path
        /// </summary>
        /// <param name="publishRoot">root folder for publish</param>
        /// <param name="fileName">name of document</param>
        /// <returns>NN_NNNNNNNN</returns>
        private static string GetXX_XXXXXXXXPath(string publishRoot, string fileName)
        {
            string directory = string.Empty;
            string extension = Path.GetExtension(fileName);
            string extensionAdd = "";

            if (!directory.EndsWith(@"\"))
                directory = directory + @"\";

            string givenFilename = GetFileNameWithoutInvalidPathChars(Path.GetFileNameWithoutExtension(fileName), '_');
            // Takes one folder from the first two characters, or "__" when the name is shorter.
            // Example: "AB12345" gives "AB\".
            string add_1 = $"{(givenFilename.Length >= 2 ? givenFilename.Substring(0, 2) : "__")}\\";
            string add_2 = $"{extensionAdd}{add_1}";

            return Path.Combine(publishRoot, add_2);
        }

        private static string GetXXX_XXPath(string publishRoot, string fileName)
        {
            string directory = string.Empty;
            string extension = Path.GetExtension(fileName);
            string extensionAdd = "";

            if (!directory.EndsWith(@"\"))
                directory = directory + @"\";

            string givenFilename = GetFileNameWithoutInvalidPathChars(Path.GetFileNameWithoutExtension(fileName), '_');
            // The first three characters make one folder and characters 4 and 5 make the next.
            // Example: "ABC12x" gives "ABC\12\".
            string add_1 = $"{ (givenFilename.Length >= 3 ? givenFilename.Substring(0, 3) : "___")}\\";
            string add_2 = $"{extensionAdd}{add_1}{ (givenFilename.Length >= 5 ? givenFilename.Substring(3, 2) : "__")}\\";


            return Path.Combine(publishRoot, add_2);
        }


        /// <summary>
        /// Return created path N\NN\NN\NN
        /// </summary>
        /// <param name="publishRoot">root folder for publish</param>
        /// <param name="fileName">total name of document => NN_NN_NN_NNNNNNNN</param>
        /// <returns>created path N\NN\NN\NN</returns>
        private static string GetX_XX_XX_XXPath(string publishRoot, string fileName)
        {
            string directory = string.Empty;
            string plusSign = string.Empty;
            // The name is used exactly as given here, with no invalid-character replacement.
            string givenFilename = Path.GetFileNameWithoutExtension(fileName);
            List<string> directoryCollection = new List<string> { publishRoot };

            // Takes single characters 1, 3-4, 6-7 and 9-10, skipping the separators at positions 2,
            // 5 and 8. Example: "1_23_45_67" gives root\1\23\45\67. Shorter names stop at the last
            // complete group.
            if (givenFilename.Length > 0)
                directoryCollection.Add(givenFilename.Substring(0, 1));
            if (givenFilename.Length > 3)
                directoryCollection.Add(plusSign + givenFilename.Substring(2, 2));
            if (givenFilename.Length > 6)
                directoryCollection.Add(givenFilename.Substring(5, 2));
            if (givenFilename.Length > 9)
                directoryCollection.Add(givenFilename.Substring(8, 2));

            return Path.Combine(directoryCollection.ToArray());
        }

        /// <summary>
        /// Return created path NN\NN\NN from name NNNNNN..
        /// </summary>
        /// <param name="publishRoot">root folder for publish</param>
        /// <param name="fileName">total name of document</param>
        /// <returns>created path NN\NN\NN from the first six characters of the name</returns>
        public static string GetXX_XX_XX_XXXXXXXXXPath(string publishRoot, string fileName)
        {
            string filename = Path.GetFileNameWithoutExtension(fileName);
            List<string> directoryCollection = new List<string> { publishRoot };

            // A blank name leaves only publishRoot.
            if (!string.IsNullOrWhiteSpace(filename))
            {
                int filenameLength = filename.Length;
                // Replacement is one character for one character, so the length measured on the
                // raw name still indexes the sanitized copy correctly.
                string filenameWithout = GetFileNameWithoutInvalidPathChars(Path.GetFileNameWithoutExtension(fileName), '_');

                // Pairs of characters become nested folders, and only complete pairs are used.
                // Example: "123456789" gives root\12\34\56; "12345" gives root\12\34.
                if (filenameLength >= 2)
                    directoryCollection.Add(filenameWithout.Substring(0, 2));
                if (filenameLength >= 4)
                    directoryCollection.Add(filenameWithout.Substring(2, 2));
                if (filenameLength >= 6)
                    directoryCollection.Add(filenameWithout.Substring(4, 2));
            }

            return Path.Combine(directoryCollection.ToArray());
        }

        /// <summary>
        /// Return path with eco number
        /// </summary>
        /// <param name="publishRoot">root folder for publish</param>
        /// <param name="ecoNumber">eco number</param>
        /// <returns>path with eco number</returns>
        private static string GetDateNowEcoNumberPath(string publishRoot, string ecoNumber)
        {
            string directory = string.Empty;

            try
            {
                CheckPublishRoot(publishRoot);

                // An empty change-order number returns an empty string rather than publishRoot.
                if (!string.IsNullOrEmpty(ecoNumber))
                    directory = Path.Combine(publishRoot, ecoNumber);

                return directory;
            }
            catch (Exception ex)
            {
                throw new Exception("Error during getting path of \"EcoNumber\" structure.. " + ex.Message);
            }
        }

        #endregion

        #region Supporting checking methods

        private static void CheckPublishRoot(string publishRoot)
        {
            // Used by the flat, folder-tree and change-order layouts; the file-name layouts do not
            // call it.
            if (string.IsNullOrEmpty(publishRoot))
                throw new Exception("Publish root is empty. Set as Publish root in configuration.");
        }

        private static void CheckFullPath(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath))
                throw new Exception("Full path has not been empty.");
        }

        /// <summary>
        /// Removes invalid characters
        /// </summary>
        private static string GetFileNameWithoutInvalidPathChars(string fileName, char charToReplaceInvalidChar)
        {
            // Each invalid file-name character is replaced one-for-one, so the result has the same
            // length as the input.
            string returnValue = fileName;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                returnValue = returnValue.Replace(c, charToReplaceInvalidChar);
            }

            return returnValue;
        }

        #endregion

    }

    public enum TargetStructure
    {
        /// <summary>
        /// Publish structured to put all selected files into selected folder (list only)
        /// </summary>
        FlatList,
        /// <summary>
        /// Publish structured as in Teamcenter
        /// </summary>
        FolderHirearchy,
        /// <summary>
        /// NN_NN_XXXXXXXX => NN\NN\NN_NN_XXXXXXXX
        /// </summary>
        XX_XX_XXXXXXXX,
        /// <summary>
        /// NN_XXXXXXXX => NN\NN_XXXXXXXX
        /// </summary>
        XX_XXXXXXXX,
        /// <summary>
        /// "Date ECO Number"
        /// </summary>
        EcoNumber,
        /// <summary>
        /// 3D parts
        /// </summary>
        XXX_XX,
        /// <summary>
        /// 2D parts
        /// </summary>
        X_XX_XX_XX,

        /// <summary>
        /// Indirect
        /// </summary>
        XX_XX_XX_XXXXXXXXX,

        // Other names the callers use for the same layouts (same display format string).

        /// <summary>
        /// No folder structure: files go straight into the root (FlatList)
        /// </summary>
        None = FlatList,
        Flat = FlatList,
        Flat_AllDocuments = FlatList,
        /// <summary>
        /// Folder hierarchy of the vault (FolderHirearchy)
        /// </summary>
        VaultFolderHierarchy = FolderHirearchy,
        VaultFolderhierarchy = FolderHirearchy,
        DMS = FolderHirearchy,
        /// <summary>
        /// XX\XX\XXXXXXXX
        /// </summary>
        FolderStructure = XX_XX_XXXXXXXX,
        FolderStructure2Level = XX_XX_XXXXXXXX,
        /// <summary>
        /// XX\XXXXXXXX
        /// </summary>
        FolderStructureLevel1 = XX_XXXXXXXX,
        FolderStructure2Level_Reverse = XX_XXXXXXXX,
        /// <summary>
        /// ECO number
        /// </summary>
        ECO_Number = EcoNumber,
        MetaInfo = EcoNumber,
        /// <summary>
        /// XXX\XX\XXXXXXXX
        /// </summary>
        XXX_XX_XXXXXXXX = XXX_XX,
        FolderStructure5LvlSpecial = XXX_XX,
        FolderStructureLevel4 = XXX_XX,
        /// <summary>
        /// X\XX\XX\XXXXXXXX
        /// </summary>
        X_XX_XX_XXXXXXXX = X_XX_XX_XX,
        FolderStructure5Lvl = X_XX_XX_XX,
        FolderStructureLevel2 = X_XX_XX_XX,
        /// <summary>
        /// XX\XX\XX\XXXXXXXX
        /// </summary>
        XX_XX_XX_XXXXXXXX = XX_XX_XX_XXXXXXXXX,
        FolderStructure4Lvl = XX_XX_XX_XXXXXXXXX,
        FolderStructureLevel3 = XX_XX_XX_XXXXXXXXX
    }

}
