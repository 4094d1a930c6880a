/*
 * Finds a measurable spec that accepts a given unit. Results are cached per unit in a static
 * dictionary guarded by a lock, so the spec list is scanned once per unit.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Helpers;

public static class UnitTypeHelper
{
    private static readonly SortedDictionary<ForgeTypeId, ForgeTypeId> _unitTypeBySpecType = new();
    private static readonly object _staticLock = new();

    public static ForgeTypeId GetSpecType(ForgeTypeId unitType)
    {
        // The read and the add both happen inside the lock so only one thread
        // adds a key.
        ForgeTypeId value;
        {
            lock (_staticLock)
            {
                if (!_unitTypeBySpecType.TryGetValue(unitType, out value))
                {
                    // The first spec for which the unit is valid is taken. When none accepts it,
                    // the result is null, and that null is cached too.
                    ForgeTypeId forgeTypeId = UnitUtils.GetAllMeasurableSpecs()
                                                       .FirstOrDefault(e => UnitUtils.IsValidUnit(e, unitType));
                    value = forgeTypeId;
                    _unitTypeBySpecType.Add(unitType, value);
                }
            }
        }

        return value;
    }
}
