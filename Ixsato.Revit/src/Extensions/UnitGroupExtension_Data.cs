/*
 * Maps UnitGroup values to discipline ForgeTypeId values and back, using one shared pair list. Two
 * SortedDictionary lookups, one keyed each way, are built from that list on first use under a
 * shared lock. ToUnitGroup and ToInternalUnitGroup read these lookups and return null or
 * UnitGroup.Invalid when a value is absent.
 */
using System.Collections.Generic;
using System.Linq;

using Ixsato.Revit.DB;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions
{
  public static class UnitGroupExtension_Data
  {
    private static readonly object _staticSyncLock = new object();

    /// <summary>
    /// Both lookups are built from this list, so every key and every value must stay distinct:
    /// ToDictionary throws on a repeat when a lookup is first built.
    /// </summary>
    private static IReadOnlyList<KeyValuePair<UnitGroup, ForgeTypeId>> _unitGroupLink = new List<KeyValuePair<UnitGroup, ForgeTypeId>>()
    {
      new KeyValuePair<UnitGroup, ForgeTypeId>(UnitGroup.Common, DisciplineTypeId.Common),
      new KeyValuePair<UnitGroup, ForgeTypeId>(UnitGroup.Electrical, DisciplineTypeId.Electrical),
      new KeyValuePair<UnitGroup, ForgeTypeId>(UnitGroup.Energy, DisciplineTypeId.Energy),
      new KeyValuePair<UnitGroup, ForgeTypeId>(UnitGroup.HVAC, DisciplineTypeId.Hvac),
      new KeyValuePair<UnitGroup, ForgeTypeId>(UnitGroup.Infrastructure, DisciplineTypeId.Infrastructure),
      new KeyValuePair<UnitGroup, ForgeTypeId>(UnitGroup.Piping, DisciplineTypeId.Piping),
      new KeyValuePair<UnitGroup, ForgeTypeId>(UnitGroup.Structural, DisciplineTypeId.Structural),
      new KeyValuePair<UnitGroup, ForgeTypeId>(UnitGroup.Architecture, DisciplineTypeId.Architecture),
    };

    private static SortedDictionary<UnitGroup, ForgeTypeId> _sortedInternalUnitGroup;
    private static SortedDictionary<UnitGroup, ForgeTypeId> SortedInternalUnitGroup
    {
      get
      {
        // Checked outside the lock so later reads skip locking, and again inside so two threads
        // racing on first use build only one dictionary.
        if (_sortedInternalUnitGroup == null)
        {
          lock (_staticSyncLock)
          {
            if (_sortedInternalUnitGroup == null)
            {
              _sortedInternalUnitGroup = new SortedDictionary<UnitGroup, ForgeTypeId>(
                _unitGroupLink
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value)
              );
            }
          }
        }

        return _sortedInternalUnitGroup;
      }
    }

    private static SortedDictionary<ForgeTypeId, UnitGroup> _sortedUnitGroup;
    private static SortedDictionary<ForgeTypeId, UnitGroup> SortedUnitGroup
    {
      get
      {
        if (_sortedUnitGroup == null)
        {
          lock (_staticSyncLock)
          {
            if (_sortedUnitGroup == null)
            {
              // Keys and values are swapped here, so a ForgeTypeId such as DisciplineTypeId.Hvac
              // resolves back to UnitGroup.HVAC.
              _sortedUnitGroup = new SortedDictionary<ForgeTypeId, UnitGroup>(
                _unitGroupLink
                .ToDictionary(kvp => kvp.Value, kvp => kvp.Key)
              );
            }
          }
        }

        return _sortedUnitGroup;
      }
    }

    public static ForgeTypeId ToUnitGroup(this UnitGroup internalUnitGroup)
    {
      if (SortedInternalUnitGroup.TryGetValue(internalUnitGroup, out var unitGroup))
      {
        return unitGroup;
      }

      // Any UnitGroup outside the eight listed pairs, such as UnitGroup.Invalid, yields null
      // rather than throwing.
      return null;
    }

    public static UnitGroup ToInternalUnitGroup(this ForgeTypeId unitGroup)
    {
      // A null argument reaches SortedDictionary.TryGetValue, which throws ArgumentNullException
      // instead of returning Invalid.
      if (SortedUnitGroup.TryGetValue(unitGroup, out var internalUnitGroup))
      {
        return internalUnitGroup;
      }

      return UnitGroup.Invalid;
    }
  }
}
