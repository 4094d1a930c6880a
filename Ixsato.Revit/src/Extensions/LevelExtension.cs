/*
 * Finds the nearest level above or below a given level among the document's levels.
 */
using System.Linq;
using Ixsato.Core.Extensions;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions;

public static class LevelExtension
{
    /// <summary>
    /// Sorted ascending, the first level higher by more than 1E-08 is the nearest above. Levels at
    /// the same elevation are skipped, and null means no level is higher.
    /// </summary>
    public static Level GetAboveLevel(this Level level)
    {
        return level.Document.GetLevels().Where(l => l.Id != level.Id)
            .OrderBy(l => l.Elevation).Where(l =>
                level.Elevation < l.Elevation && !level.Elevation.IsEqualTo(l.Elevation, 1E-08)).FirstOrDefault();
    }
    
    /// <summary>
    /// This mirrors the search above with a descending sort, returning the nearest lower level or
    /// null.
    /// </summary>
    public static Level GetBelowLevel(this Level level)
    {
        return level.Document.GetLevels().Where(l => l.Id != level.Id)
            .OrderByDescending(l => l.Elevation).Where(l =>
                l.Elevation < level.Elevation && !level.Elevation.IsEqualTo(l.Elevation, 1E-08)).FirstOrDefault();
    }
}
