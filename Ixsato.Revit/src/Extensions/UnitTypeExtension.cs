/*
 * Converts between the project's own UnitType enum and Revit's ForgeTypeId spec identifiers in
 * both directions, using one hand-written table of pairs as the single source for both. Two sorted
 * dictionaries are built lazily from that table, one keyed by UnitType and one keyed by
 * ForgeTypeId, each on the first call that needs it and under one shared lock. ToUnitType reads
 * the first dictionary and yields null for an enum value without a pair, while ToInternalUnitType
 * reads the second and yields UT_Undefined for an identifier without a pair. No setup call is
 * needed before either conversion, and after the first build every lookup reads an already
 * finished dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Ixsato.Revit.DB;
using UnitType = Ixsato.Revit.DB.UnitType;

namespace Ixsato.Revit.Extensions
{
    /// <summary>
    /// Extensions für UnitType, SpecTypeId und ForgeTypeId
    /// Autodesk.Revit.DB.UnitType war bis Revit 2020 enthalten.
    /// Mit Revit 2021 ersetzt durch Autodesk.Revit.DB.ForgeTypeId/SpecTypeId
    /// Hier kann in beide Richtungen konvertiert werden.
    /// </summary>
    public static class UnitTypeExtension
    {
        /// <summary>
        /// Shared by both lazy properties, so only one of the two dictionaries is under
        /// construction at any moment; it guards only the building step, and lookups on a finished
        /// dictionary take no lock at all.
        /// </summary>
        private static readonly object _staticSyncLock = new();

        /// <summary>
        /// Pairs each UnitType with its ForgeTypeId and feeds both lookup directions, so a pair
        /// added here works both ways without further edits. Each UnitType and each ForgeTypeId
        /// must appear at most once: both dictionaries are built with ToDictionary, which throws
        /// ArgumentException on a duplicate key. A duplicate on the right-hand side breaks only the
        /// ForgeTypeId-to-UnitType direction, and the exception surfaces on the first conversion in
        /// that direction rather than when the class loads. Entry order does not matter because the
        /// sorted dictionaries reorder them, and UT_Undefined has no entry here.
        /// </summary>
        private static IReadOnlyList<KeyValuePair<UnitType, ForgeTypeId>> _unitTypeLink = new List<KeyValuePair<UnitType, ForgeTypeId>>
        {
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Acceleration,SpecTypeId.Acceleration),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Angle,SpecTypeId.Angle),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Area,SpecTypeId.Area),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_AreaForce,SpecTypeId.AreaForce),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_AreaForceScale,SpecTypeId.AreaForceScale),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Bar_Diameter,SpecTypeId.BarDiameter),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Color_Temperature,SpecTypeId.ColorTemperature),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Crack_Width,SpecTypeId.CrackWidth),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Currency,SpecTypeId.Currency),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Custom,SpecTypeId.Custom),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_DecSheetLength,SpecTypeId.DecimalSheetLength),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Displacement_Deflection,SpecTypeId.Displacement),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Apparent_Power,SpecTypeId.ApparentPower),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_CableTraySize,SpecTypeId.CableTraySize),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_ConduitSize,SpecTypeId.ConduitSize),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Current,SpecTypeId.Current),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Demand_Factor,SpecTypeId.DemandFactor),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Efficacy,SpecTypeId.Efficacy),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Frequency,SpecTypeId.ElectricalFrequency),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Illuminance,SpecTypeId.Illuminance),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Luminance,SpecTypeId.Luminance),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Luminous_Flux,SpecTypeId.LuminousFlux),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Luminous_Intensity,SpecTypeId.LuminousIntensity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Potential,SpecTypeId.ElectricalPotential),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Power,SpecTypeId.ElectricalPower),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Power_Density,SpecTypeId.ElectricalPowerDensity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Resistivity,SpecTypeId.ElectricalResistivity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Temperature,SpecTypeId.ElectricalTemperature),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_TemperatureDifference,SpecTypeId.ElectricalTemperatureDifference),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Electrical_Wattage,SpecTypeId.Wattage),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Energy,SpecTypeId.Energy),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Force,SpecTypeId.Force),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_ForceScale,SpecTypeId.ForceScale),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Airflow,SpecTypeId.AirFlow),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Airflow_Density,SpecTypeId.AirFlowDensity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Airflow_Divided_By_Cooling_Load,SpecTypeId.AirFlowDividedByCoolingLoad),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Airflow_Divided_By_Volume,SpecTypeId.AirFlowDividedByVolume),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Area_Divided_By_Cooling_Load,SpecTypeId.AreaDividedByCoolingLoad),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Area_Divided_By_Heating_Load,SpecTypeId.AreaDividedByHeatingLoad),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_CoefficientOfHeatTransfer,SpecTypeId.HeatTransferCoefficient),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Cooling_Load,SpecTypeId.CoolingLoad),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Cooling_Load_Divided_By_Area,SpecTypeId.CoolingLoadDividedByArea),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Cooling_Load_Divided_By_Volume,SpecTypeId.CoolingLoadDividedByVolume),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_CrossSection,SpecTypeId.CrossSection),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Density,SpecTypeId.HvacDensity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_DuctInsulationThickness,SpecTypeId.DuctInsulationThickness),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_DuctLiningThickness,SpecTypeId.DuctLiningThickness),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_DuctSize,SpecTypeId.DuctSize),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Energy,SpecTypeId.HvacEnergy),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Factor,SpecTypeId.Factor),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Friction,SpecTypeId.HvacFriction),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_HeatGain,SpecTypeId.HeatGain),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Heating_Load,SpecTypeId.HeatingLoad),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Heating_Load_Divided_By_Area,SpecTypeId.HeatingLoadDividedByArea),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Heating_Load_Divided_By_Volume,SpecTypeId.HeatingLoadDividedByVolume),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Permeability,SpecTypeId.Permeability),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Power,SpecTypeId.HvacPower),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Power_Density,SpecTypeId.HvacPowerDensity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Pressure,SpecTypeId.HvacPressure),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Roughness,SpecTypeId.HvacRoughness),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Slope,SpecTypeId.HvacSlope),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_SpecificHeat,SpecTypeId.SpecificHeat),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_SpecificHeatOfVaporization,SpecTypeId.SpecificHeatOfVaporization),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Temperature,SpecTypeId.HvacTemperature),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_TemperatureDifference,SpecTypeId.HvacTemperatureDifference),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_ThermalConductivity,SpecTypeId.ThermalConductivity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_ThermalMass,SpecTypeId.ThermalMass),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_ThermalResistance,SpecTypeId.ThermalResistance),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Velocity,SpecTypeId.HvacVelocity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_HVAC_Viscosity,SpecTypeId.HvacViscosity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Length,SpecTypeId.Length),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_LinearForce,SpecTypeId.LinearForce),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_LinearForceScale,SpecTypeId.LinearForceScale),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_LinearMoment,SpecTypeId.LinearMoment),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_LinearMomentScale,SpecTypeId.LinearMomentScale),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Mass,SpecTypeId.Mass),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Mass_per_Unit_Length,SpecTypeId.MassPerUnitLength),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_MassDensity,SpecTypeId.MassDensity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_MassPerUnitArea,SpecTypeId.MassPerUnitArea),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Moment,SpecTypeId.Moment),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Moment_of_Inertia,SpecTypeId.MomentOfInertia),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_MomentScale,SpecTypeId.MomentScale),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Number,SpecTypeId.Number),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Period,SpecTypeId.Period),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Pipe_Dimension,SpecTypeId.PipeDimension),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_PipeInsulationThickness,SpecTypeId.PipeInsulationThickness),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_PipeMass,SpecTypeId.PipingMass),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_PipeMassPerUnitLength,SpecTypeId.PipeMassPerUnitLength),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_PipeSize,SpecTypeId.PipeSize),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_Density,SpecTypeId.PipingDensity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_Flow,SpecTypeId.Flow),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_Friction,SpecTypeId.PipingFriction),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_Pressure,SpecTypeId.PipingPressure),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_Roughness,SpecTypeId.PipingRoughness),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_Slope,SpecTypeId.PipingSlope),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_Temperature,SpecTypeId.PipingTemperature),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_TemperatureDifference,SpecTypeId.PipingTemperatureDifference),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_Velocity,SpecTypeId.PipingVelocity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_Viscosity,SpecTypeId.PipingViscosity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Piping_Volume,SpecTypeId.PipingVolume),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Pulsation,SpecTypeId.Pulsation),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Reinforcement_Area,SpecTypeId.ReinforcementArea),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Reinforcement_Area_per_Unit_Length,SpecTypeId.ReinforcementAreaPerUnitLength),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Reinforcement_Cover,SpecTypeId.ReinforcementCover),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Reinforcement_Length,SpecTypeId.ReinforcementLength),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Reinforcement_Spacing,SpecTypeId.ReinforcementSpacing),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Reinforcement_Volume,SpecTypeId.ReinforcementVolume),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Rotation,SpecTypeId.Rotation),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Section_Area,SpecTypeId.SectionArea),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Section_Dimension,SpecTypeId.SectionDimension),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Section_Modulus,SpecTypeId.SectionModulus),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Section_Property,SpecTypeId.SectionProperty),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_SheetLength,SpecTypeId.SheetLength),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_SiteAngle,SpecTypeId.SiteAngle),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Slope,SpecTypeId.Slope),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Speed,SpecTypeId.Speed),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Stationing,SpecTypeId.Stationing),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Stress,SpecTypeId.Stress),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Structural_Frequency,SpecTypeId.StructuralFrequency),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Structural_Velocity,SpecTypeId.StructuralVelocity),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Surface_Area,SpecTypeId.SurfaceAreaPerUnitLength),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_ThermalExpansion,SpecTypeId.ThermalExpansionCoefficient),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_TimeInterval,SpecTypeId.Time),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_UnitWeight,SpecTypeId.UnitWeight),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Volume,SpecTypeId.Volume),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Warping_Constant,SpecTypeId.WarpingConstant),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Weight,SpecTypeId.Weight),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_Weight_per_Unit_Length,SpecTypeId.WeightPerUnitLength),
            new KeyValuePair<UnitType, ForgeTypeId>(UnitType.UT_WireSize,SpecTypeId.WireDiameter)
        }.AsReadOnly();

        /// <summary>
        /// SortedDictionary mit Sortiermerkmal InternalUnitType 
        /// </summary>
        private static SortedDictionary<UnitType, ForgeTypeId> _sortedInternalUnitType;
        /// <summary>
        /// Forward lookup from UnitType to ForgeTypeId, built from the table on first access and
        /// reused for the rest of the process; ToUnitType is its only reader.
        /// </summary>
        private static SortedDictionary<UnitType, ForgeTypeId> SortedInternalUnitType
        {
            // Double-checked creation: an unlocked test for the common case, then a locked test
            // before the one-time build.
            get
            {
                // Fast path once the dictionary exists, so repeated conversions do not contend for
                // the lock.
                if( _sortedInternalUnitType != null )
                    return _sortedInternalUnitType;

                // Only one thread at a time may reach the build step; a thread that arrives while
                // another is building waits here.
                lock( _staticSyncLock )
                {
                    // The null-coalescing assignment repeats the test inside the lock because
                    // another thread may have finished the build while this one was waiting, so
                    // the table is turned into a dictionary only once. ToDictionary first builds
                    // an ordinary Dictionary, whose entries the SortedDictionary then copies and
                    // orders by the enum's underlying values. If ToDictionary throws, the field
                    // stays null and the next access tries again.
                    _sortedInternalUnitType ??= new SortedDictionary<UnitType, ForgeTypeId>( _unitTypeLink.ToDictionary( kvp => kvp.Key, kvp => kvp.Value ) );
                }
                // Read after the lock is released; once assigned, the field is never replaced, so
                // every caller gets the same instance.
                return _sortedInternalUnitType;
            }
        }

        /// <summary>
        /// Backing field for the reverse lookup. It is filled from the same table and under the
        /// same lock as the forward one, but independently, so either direction can be built
        /// without the other.
        /// </summary>
        private static SortedDictionary<ForgeTypeId, UnitType> _sortedUnitType;
        /// <summary>
        /// Reverse lookup from ForgeTypeId to UnitType, read only by ToInternalUnitType.
        /// </summary>
        private static SortedDictionary<ForgeTypeId, UnitType> SortedUnitType
        {
            // Same double-checked pattern as the forward property, with keys and values swapped.
            get
            {
                // Skips the lock once the reverse dictionary exists.
                if( _sortedUnitType != null )
                    return _sortedUnitType;

                // Shares the lock with the forward property, so the two builds never run at the
                // same time.
                lock( _staticSyncLock )
                {
                    // Each table pair is turned around so the ForgeTypeId becomes the key. Because
                    // no comparer is passed, the SortedDictionary orders and matches keys with
                    // Comparer<ForgeTypeId>.Default, and that comparer decides whether a
                    // ForgeTypeId passed in by a caller finds its entry.
                    _sortedUnitType ??= new SortedDictionary<ForgeTypeId, UnitType>( _unitTypeLink.ToDictionary( kvp => kvp.Value, kvp => kvp.Key ) );
                }
                // Returns the single shared instance, which is never reassigned after the first
                // successful build.
                return _sortedUnitType;
            }
        }

        /// <summary>
        /// UnitType konvertieren
        /// </summary>
        /// <param name="internalUnitType">from UnitType</param>
        /// <returns>ForgeTypeId</returns>
        public static ForgeTypeId ToUnitType( this UnitType internalUnitType )
        {
            // Looks the enum value up in the forward dictionary, which builds it on first use; for
            // example, UT_Length finds its pair and returns SpecTypeId.Length.
            if( SortedInternalUnitType.TryGetValue( internalUnitType, out var unitType ) )
                return unitType;

            // Reached for any UnitType without a table entry, such as UT_Undefined or an integer
            // cast to the enum that matches no listed member, so callers must be ready for null
            // rather than an exception.
            return null;
        }

        /// <summary>
        /// Converts a ForgeTypeId back to the enum through the reverse dictionary. A null argument
        /// throws ArgumentNullException, because SortedDictionary.TryGetValue rejects null keys.
        /// </summary>
        public static UnitType ToInternalUnitType( this ForgeTypeId unitType )
        {
            // For a listed identifier this inverts ToUnitType; for example,
            // SpecTypeId.Acceleration returns UT_Acceleration, and calling ToUnitType on that
            // result gives back SpecTypeId.Acceleration.
            if( SortedUnitType.TryGetValue( unitType, out var internalUnitType ) )
                return internalUnitType;

            // Fallback for any ForgeTypeId that is not among the table's values. UT_Undefined
            // itself has no pair, so passing this result to ToUnitType returns null instead of a
            // ForgeTypeId.
            return UnitType.UT_Undefined;
        }
    }
}
