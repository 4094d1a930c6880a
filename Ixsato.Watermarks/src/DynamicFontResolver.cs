using PdfSharp.Fonts;

namespace Ixsato.Watermarks;

/// <summary>
/// Maps PDFsharp family and style requests to TrueType files found in the Windows Fonts folder.
/// Paths are cached by face name so that GetFont can load the bytes later.
/// </summary>
public class DynamicFontResolver : IFontResolver
{
    /// <summary>Environment variable naming the fonts folder to search instead of the Windows Fonts folder.</summary>
    public const string FontsFolderVariable = "IXSATO_FONTS";

    private readonly Dictionary<string, string> cache = new();

    public FontResolverInfo? ResolveTypeface(string familyName, bool isBold, bool isItalic)
    {
        // Normalize the family name
        var fontFileName = familyName.ToLowerInvariant();
        // The suffix keeps faces of the same family with different styles as separate cache keys.
        // The key must match the name given to FontResolverInfo, because that is what GetFont
        // receives.
        if (isBold && isItalic) fontFileName += "_bi";
        else if (isBold) fontFileName += "_b";
        else if (isItalic) fontFileName += "_i";
        else fontFileName += "_r";

        // Try to find the font in the cache
        if (!cache.ContainsKey(fontFileName))
        {
            // If not cached, try to load it dynamically
            var fontPath = FindFontFile(familyName, isBold, isItalic);
            // A failed lookup is not cached, so the folder is searched again on every later
            // request for that face.
            if (fontPath != null)
                cache[fontFileName] = fontPath;
        }

        // Return the font info if the font file was found
        return cache.ContainsKey(fontFileName) ? new FontResolverInfo(fontFileName) : null;
    }

    public byte[] GetFont(string faceName)
    {
        if (cache.TryGetValue(faceName, out var fontPath) && File.Exists(fontPath))
            return File.ReadAllBytes(fontPath);
        throw new FileNotFoundException($"Font '{faceName}' not found in cache or on disk.");
    }

    private string? FindFontFile(string familyName, bool isBold, bool isItalic)
    {
        // Search system fonts dynamically (e.g., in C:\Windows\Fonts, or the folder the setting names)
        var systemFontsFolder = Environment.GetEnvironmentVariable(FontsFolderVariable) is { Length: > 0 } folder
            ? folder
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts");
        // Only .ttf files in the top-level folder are considered; .otf and .ttc files are never
        // found.
        var fontFiles = Directory.GetFiles(systemFontsFolder, "*.ttf", SearchOption.TopDirectoryOnly);

        // Determine the likely style suffix for the font file name
        var styleSuffix = isBold && isItalic ? "bi" : isBold ? "b" : isItalic ? "i" : "r";

        // Attempt to locate the exact match
        foreach (var file in fontFiles)
        {
            var fileName = Path.GetFileNameWithoutExtension(file).ToLowerInvariant();
            // This is a substring match, so a family name can also match files of other families
            // that contain it.
            if (fileName.Contains(familyName.ToLowerInvariant()) && (fileName.EndsWith(styleSuffix)
                || (styleSuffix == "b" && fileName.EndsWith("bd"))
                || (styleSuffix == "r" && fileName == familyName.ToLowerInvariant())))
                return file;
        }

        // Fallback: Return the first font file containing the family name
        return fontFiles.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).ToLowerInvariant().Contains(familyName.ToLowerInvariant()));
    }
}
