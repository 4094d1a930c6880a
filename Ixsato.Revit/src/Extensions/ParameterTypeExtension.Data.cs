/*
 * Converts between the library's own ParameterType values and Revit ForgeTypeId spec identifiers,
 * using one fixed list of pairs as the only source of data. Both directions read from
 * SortedDictionary caches that are copied from that list on first use, under a shared lock, and
 * then kept for the life of the process. The forward lookup is a keyed search that returns null
 * for values the list does not contain. The reverse lookup scans the cached pairs for a matching
 * ForgeTypeId instead. The list and the lock are static field initializers, so they already exist
 * when a cache getter first runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Ixsato.Revit.DB;
using ParameterType = Ixsato.Revit.DB.ParameterType;

namespace Ixsato.Revit.Extensions
{
    /// <summary>
    /// https://adndevblog.typepad.com/aec/2022/01/list-of-autodesk-datatype-to-forgetypeid-changes-in-revit-api-2022.html
    /// </summary>
    public static class ParameterTypeExtension_Data
    {
        /// <summary>
        /// Cache for the forward direction (ParameterType to ForgeTypeId). It stays null until
        /// SortedInternalParameterType is first read, and after that the same instance is returned
        /// on every later read.
        /// </summary>
        private static SortedDictionary<ParameterType, ForgeTypeId> _sortedInternalParameterType;
        /// <summary>
        /// Cache for the reverse direction, read only by ToInternalParameterType. It holds the same
        /// pairs as the forward cache but is a separate instance, built separately on its own first
        /// read.
        /// </summary>
        private static SortedDictionary<ParameterType, ForgeTypeId> _sortedParameterType;

        /// <summary>
        /// Lazily builds the forward cache with double-checked locking. The first null test skips
        /// the lock once the cache exists. The second test, inside the lock, makes sure that when
        /// two threads race past the first test, only one of them builds the dictionary.
        /// </summary>
        private static SortedDictionary<ParameterType, ForgeTypeId> SortedInternalParameterType
        {
            get
            {
                // Fast path that takes no lock. Once the field is set, every later call returns
                // here without waiting on _staticSyncLock.
                if (_sortedInternalParameterType == null)
                {
                    // The forward and reverse caches share this one lock, so building one of them
                    // briefly blocks a thread that is building the other.
                    lock (_staticSyncLock)
                    {
                        // Re-checked under the lock because another thread may have finished
                        // building the cache between the outer test and taking the lock. Without
                        // this check, the dictionary could be built twice and the field
                        // overwritten.
                        if (_sortedInternalParameterType == null)
                        {
                            // ToDictionary throws ArgumentException if a ParameterType appears
                            // twice in _parameterTypeLink, so each key must be listed at most
                            // once. The SortedDictionary then orders the entries with the default
                            // comparer for ParameterType.
                            _sortedInternalParameterType = new SortedDictionary<ParameterType, ForgeTypeId>(
                                _parameterTypeLink.ToDictionary(kvp => kvp.Key, kvp => kvp.Value));
                        }
                    }
                }
                // The result cannot be null here, because both branches above either found the
                // field set or assigned it.
                return _sortedInternalParameterType;
            }
        }

        /// <summary>
        /// Same lazy, double-checked construction as SortedInternalParameterType, from the same
        /// source list and under the same lock, but stored in its own field.
        /// </summary>
        private static SortedDictionary<ParameterType, ForgeTypeId> SortedParameterType
        {
            get
            {
                if (_sortedParameterType == null)
                {
                    lock (_staticSyncLock)
                    {
                        // The second null test under the lock keeps this cache from being built
                        // twice when threads race on its first read.
                        if (_sortedParameterType == null)
                        {
                            // The ToDictionary duplicate-key rule applies here as well. Because
                            // the keys are sorted, a later scan over Values visits the entries in
                            // ParameterType order, not in the order they are listed.
                            _sortedParameterType = new SortedDictionary<ParameterType, ForgeTypeId>(
                                _parameterTypeLink.ToDictionary(kvp => kvp.Key, kvp => kvp.Value));
                        }
                    }
                }
                // Returns the reverse cache, which is always non-null once this getter has run.
                return _sortedParameterType;
            }
        }

        /// <summary>
        /// Maps a library ParameterType to its Revit ForgeTypeId with a logarithmic-time keyed
        /// lookup in the forward cache. The first call also builds that cache.
        /// </summary>
        public static ForgeTypeId ToParameterType(this ParameterType internalParameterType)
        {
            ForgeTypeId c;
            // TryGetValue leaves c as null when the key is missing. For example,
            // ParameterType.Length finds SpecTypeId.Length, while any ParameterType that has no
            // entry in _parameterTypeLink falls through to the null return.
            if (SortedInternalParameterType.TryGetValue(internalParameterType, out c))
            {
                return c;
            }
            // Callers must handle a null result for any ParameterType that is not in the table,
            // rather than expecting an exception.
            return null;
        }

        /// <summary>
        /// Maps a ForgeTypeId back to a ParameterType with a linear scan over every cached pair.
        /// The cost therefore grows with the table size, unlike the keyed forward lookup.
        /// </summary>
        [Obsolete("Be careful using this, this may return ParameterType.Invalid. Consider using the new ForgeTypeId class from Autodesk.Revit.DB.")]
        public static ParameterType ToInternalParameterType(this ForgeTypeId parameterType)
        {
            // FirstOrDefault walks the pairs in sorted key order and stops at the first whose
            // Value compares equal with ==. If several keys shared one ForgeTypeId, the
            // lowest-sorting key would win. When nothing matches, the default KeyValuePair is
            // returned, so the result is default(ParameterType) rather than an exception or null.
            return SortedParameterType.FirstOrDefault(p => p.Value == parameterType).Key;
        }

        /// <summary>
        /// Guards only the one-time construction of the two caches. Lookups on an already built
        /// cache do not take it.
        /// </summary>
        private static readonly object _staticSyncLock = new object();

        /// <summary>
        /// The single source of truth for both conversion directions: one pair per ParameterType
        /// and its Revit spec identifier. Adding a mapping here is enough to make it visible to
        /// both ToParameterType and ToInternalParameterType, as long as the new key is not already
        /// present. A repeated key would make the cache build throw on first use. Some entries use
        /// Revit's nested spec groups, such as SpecTypeId.String, SpecTypeId.Int,
        /// SpecTypeId.Reference and SpecTypeId.Boolean, rather than top-level members.
        /// </summary>
        private static IReadOnlyList<KeyValuePair<ParameterType, ForgeTypeId>> _parameterTypeLink = new List<KeyValuePair<ParameterType, ForgeTypeId>>()
        {
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Acceleration, SpecTypeId.Acceleration) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Angle, SpecTypeId.Angle) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Area, SpecTypeId.Area) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.AreaForce, SpecTypeId.AreaForce) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.BarDiameter,SpecTypeId.BarDiameter) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ColorTemperature,	SpecTypeId.ColorTemperature) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.CrackWidth,	SpecTypeId.CrackWidth) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Currency,	SpecTypeId.Currency) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.DisplacementDeflection,	SpecTypeId.Displacement) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalApparentPower,	SpecTypeId.ApparentPower) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalCableTraySize,	SpecTypeId.CableTraySize) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalConduitSize,	SpecTypeId.ConduitSize) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalCurrent,	SpecTypeId.Current) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalDemandFactor,	SpecTypeId.DemandFactor) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalEfficacy,	SpecTypeId.Efficacy) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalFrequency,	SpecTypeId.ElectricalFrequency) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalIlluminance,	SpecTypeId.Illuminance) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalLuminance,	SpecTypeId.Luminance) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalLuminousFlux,	SpecTypeId.LuminousFlux) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalLuminousIntensity,	SpecTypeId.LuminousIntensity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalPotential,	SpecTypeId.ElectricalPotential) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalPower,	SpecTypeId.ElectricalPower) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalPowerDensity,	SpecTypeId.ElectricalPowerDensity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalResistivity,	SpecTypeId.ElectricalResistivity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalTemperature,	SpecTypeId.ElectricalTemperature) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalTemperatureDifference,	SpecTypeId.ElectricalTemperatureDifference) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ElectricalWattage,	SpecTypeId.Wattage) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Energy, SpecTypeId.Energy) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Force, SpecTypeId.Force) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACAirflow,	SpecTypeId.AirFlow) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACAirflowDensity,	SpecTypeId.AirFlowDensity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACAirflowDividedByCoolingLoad,	SpecTypeId.AirFlowDividedByCoolingLoad) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACAirflowDividedByVolume,	SpecTypeId.AirFlowDividedByVolume) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACAreaDividedByCoolingLoad,	SpecTypeId.AreaDividedByCoolingLoad) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACAreaDividedByHeatingLoad,	SpecTypeId.AreaDividedByHeatingLoad) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACCoefficientOfHeatTransfer,	SpecTypeId.HeatTransferCoefficient) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACCoolingLoad,	SpecTypeId.CoolingLoad) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACCoolingLoadDividedByArea,	SpecTypeId.CoolingLoadDividedByArea) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACCoolingLoadDividedByVolume,	SpecTypeId.CoolingLoadDividedByVolume) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACCrossSection,	SpecTypeId.CrossSection) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACDensity,	SpecTypeId.HvacDensity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACDuctInsulationThickness,	SpecTypeId.DuctInsulationThickness) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACDuctLiningThickness,	SpecTypeId.DuctLiningThickness) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACDuctSize,	SpecTypeId.DuctSize) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACEnergy,	SpecTypeId.HvacEnergy) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACFactor,	SpecTypeId.Factor) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACFriction,	SpecTypeId.HvacFriction) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACHeatGain,	SpecTypeId.HeatGain) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACHeatingLoad,	SpecTypeId.HeatingLoad) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACHeatingLoadDividedByArea,	SpecTypeId.HeatingLoadDividedByArea) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACHeatingLoadDividedByVolume,	SpecTypeId.HeatingLoadDividedByVolume) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACPermeability,	SpecTypeId.Permeability) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACPower,	SpecTypeId.HvacPower) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACPowerDensity,	SpecTypeId.HvacPowerDensity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACPressure,	SpecTypeId.HvacPressure) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACRoughness,	SpecTypeId.HvacRoughness) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACSlope,	SpecTypeId.HvacSlope) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACSpecificHeat,	SpecTypeId.SpecificHeat) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACSpecificHeatOfVaporization,	SpecTypeId.SpecificHeatOfVaporization) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACTemperature,	SpecTypeId.HvacTemperature) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACTemperatureDifference,	SpecTypeId.HvacTemperatureDifference) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACThermalConductivity,	SpecTypeId.ThermalConductivity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACThermalMass,	SpecTypeId.ThermalMass) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACThermalResistance,	SpecTypeId.ThermalResistance) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACVelocity,	SpecTypeId.HvacVelocity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.HVACViscosity,	SpecTypeId.HvacViscosity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Image,	SpecTypeId.Reference.Image) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Integer,	SpecTypeId.Int.Integer) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Length, SpecTypeId.Length) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.LinearForce,	SpecTypeId.LinearForce) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.LinearMoment,	SpecTypeId.LinearMoment) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.LoadClassification,	SpecTypeId.Reference.LoadClassification) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Mass,	SpecTypeId.Mass) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.MassDensity,	SpecTypeId.MassDensity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.MassPerUnitArea,	SpecTypeId.MassPerUnitArea) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.MassPerUnitLength,	SpecTypeId.MassPerUnitLength) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Material,	SpecTypeId.Reference.Material) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Moment,	SpecTypeId.Moment) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.MomentOfInertia,	SpecTypeId.MomentOfInertia) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.MultilineText,	SpecTypeId.String.MultilineText) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Number,	SpecTypeId.Number) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.NumberOfPoles,	SpecTypeId.Int.NumberOfPoles) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Period,	SpecTypeId.Period) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipeDimension,	SpecTypeId.PipeDimension) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipeInsulationThickness,	SpecTypeId.PipeInsulationThickness) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipeMass,	SpecTypeId.PipingMass) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipeMassPerUnitLength,	SpecTypeId.PipeMassPerUnitLength) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipeSize,	SpecTypeId.PipeSize) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingDensity,	SpecTypeId.PipingDensity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingFlow,	SpecTypeId.Flow) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingFriction,	SpecTypeId.PipingFriction) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingPressure,	SpecTypeId.PipingPressure) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingRoughness,	SpecTypeId.PipingRoughness) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingSlope,	SpecTypeId.PipingSlope) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingTemperature,	SpecTypeId.PipingTemperature) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingTemperatureDifference,	SpecTypeId.PipingTemperatureDifference) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingVelocity,	SpecTypeId.PipingVelocity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingViscosity,	SpecTypeId.PipingViscosity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.PipingVolume,	SpecTypeId.PipingVolume) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Pulsation,	SpecTypeId.Pulsation) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ReinforcementArea,	SpecTypeId.ReinforcementArea) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ReinforcementAreaPerUnitLength,	SpecTypeId.ReinforcementAreaPerUnitLength) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ReinforcementCover,	SpecTypeId.ReinforcementCover) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ReinforcementLength,	SpecTypeId.ReinforcementLength) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ReinforcementSpacing,	SpecTypeId.ReinforcementSpacing) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ReinforcementVolume,	SpecTypeId.ReinforcementVolume) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Rotation,	SpecTypeId.Rotation) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.SectionArea,	SpecTypeId.SectionArea) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.SectionDimension,	SpecTypeId.SectionDimension) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.SectionModulus,	SpecTypeId.SectionModulus) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.SectionProperty,	SpecTypeId.SectionProperty) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Slope,	SpecTypeId.Slope) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Speed,	SpecTypeId.Speed) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Stress,	SpecTypeId.Stress) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.StructuralFrequency,	SpecTypeId.StructuralFrequency) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.StructuralVelocity,	SpecTypeId.StructuralVelocity) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.SurfaceArea,	SpecTypeId.SurfaceAreaPerUnitLength) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Text,	SpecTypeId.String.Text) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.ThermalExpansion,	SpecTypeId.ThermalExpansionCoefficient) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.TimeInterval,	SpecTypeId.Time) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.UnitWeight,	SpecTypeId.UnitWeight) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.URL,	SpecTypeId.String.Url) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Volume,	SpecTypeId.Volume) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.WarpingConstant,	SpecTypeId.WarpingConstant) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.Weight,	SpecTypeId.Weight) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.WeightPerUnitLength,	SpecTypeId.WeightPerUnitLength) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.WireSize,	SpecTypeId.WireDiameter) },
            {new KeyValuePair<ParameterType, ForgeTypeId>(ParameterType.YesNo,	SpecTypeId.Boolean.YesNo)}
        };

    }
}
