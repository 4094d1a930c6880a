// Stand-in for the Revit API's ForgeTypeId catalogue (RevitAPI.dll, Autodesk.Revit.DB): spec, unit, group and
// discipline identifiers. The identifier strings are the stand-in's own ("spec:Length", "unit:Meters", ...).
namespace Autodesk.Revit.DB
{
    public class ForgeTypeId : IComparable<ForgeTypeId>, IComparable, IEquatable<ForgeTypeId>
    {
        public ForgeTypeId() : this(string.Empty) { }
        public ForgeTypeId(string typeId) { TypeId = typeId ?? string.Empty; }

        public string TypeId { get; }
        public bool Empty() => TypeId.Length == 0;
        /// <summary>
        /// Clear here returns a new empty identifier and leaves this one unchanged, unlike Revit,
        /// where ForgeTypeId.Clear returns nothing and empties the instance it is called on; code
        /// that relies on in-place clearing sees no change under this stub.
        /// </summary>
        public ForgeTypeId Clear() => new ForgeTypeId();

        public int CompareTo(ForgeTypeId other) => other is null ? 1 : string.CompareOrdinal(TypeId, other.TypeId);
        public int CompareTo(object obj) => CompareTo(obj as ForgeTypeId);
        public bool Equals(ForgeTypeId other) => other is not null && other.TypeId == TypeId;
        public override bool Equals(object obj) => obj is ForgeTypeId f && Equals(f);
        public override int GetHashCode() => TypeId.GetHashCode();
        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !(a == b);
        public override string ToString() => TypeId;
    }

    public static class SpecTypeId
    {
        public static ForgeTypeId Acceleration { get; } = new ForgeTypeId("spec:Acceleration");
        public static ForgeTypeId AirFlow { get; } = new ForgeTypeId("spec:AirFlow");
        public static ForgeTypeId AirFlowDensity { get; } = new ForgeTypeId("spec:AirFlowDensity");
        public static ForgeTypeId AirFlowDividedByCoolingLoad { get; } = new ForgeTypeId("spec:AirFlowDividedByCoolingLoad");
        public static ForgeTypeId AirFlowDividedByVolume { get; } = new ForgeTypeId("spec:AirFlowDividedByVolume");
        public static ForgeTypeId Angle { get; } = new ForgeTypeId("spec:Angle");
        public static ForgeTypeId ApparentPower { get; } = new ForgeTypeId("spec:ApparentPower");
        public static ForgeTypeId Area { get; } = new ForgeTypeId("spec:Area");
        public static ForgeTypeId AreaDividedByCoolingLoad { get; } = new ForgeTypeId("spec:AreaDividedByCoolingLoad");
        public static ForgeTypeId AreaDividedByHeatingLoad { get; } = new ForgeTypeId("spec:AreaDividedByHeatingLoad");
        public static ForgeTypeId AreaForce { get; } = new ForgeTypeId("spec:AreaForce");
        public static ForgeTypeId AreaForceScale { get; } = new ForgeTypeId("spec:AreaForceScale");
        public static ForgeTypeId BarDiameter { get; } = new ForgeTypeId("spec:BarDiameter");
        public static ForgeTypeId CableTraySize { get; } = new ForgeTypeId("spec:CableTraySize");
        public static ForgeTypeId ColorTemperature { get; } = new ForgeTypeId("spec:ColorTemperature");
        public static ForgeTypeId ConduitSize { get; } = new ForgeTypeId("spec:ConduitSize");
        public static ForgeTypeId CoolingLoad { get; } = new ForgeTypeId("spec:CoolingLoad");
        public static ForgeTypeId CoolingLoadDividedByArea { get; } = new ForgeTypeId("spec:CoolingLoadDividedByArea");
        public static ForgeTypeId CoolingLoadDividedByVolume { get; } = new ForgeTypeId("spec:CoolingLoadDividedByVolume");
        public static ForgeTypeId CrackWidth { get; } = new ForgeTypeId("spec:CrackWidth");
        public static ForgeTypeId CrossSection { get; } = new ForgeTypeId("spec:CrossSection");
        public static ForgeTypeId Currency { get; } = new ForgeTypeId("spec:Currency");
        public static ForgeTypeId Current { get; } = new ForgeTypeId("spec:Current");
        public static ForgeTypeId Custom { get; } = new ForgeTypeId("spec:Custom");
        public static ForgeTypeId DecimalSheetLength { get; } = new ForgeTypeId("spec:DecimalSheetLength");
        public static ForgeTypeId DemandFactor { get; } = new ForgeTypeId("spec:DemandFactor");
        public static ForgeTypeId Displacement { get; } = new ForgeTypeId("spec:Displacement");
        public static ForgeTypeId DuctInsulationThickness { get; } = new ForgeTypeId("spec:DuctInsulationThickness");
        public static ForgeTypeId DuctLiningThickness { get; } = new ForgeTypeId("spec:DuctLiningThickness");
        public static ForgeTypeId DuctSize { get; } = new ForgeTypeId("spec:DuctSize");
        public static ForgeTypeId Efficacy { get; } = new ForgeTypeId("spec:Efficacy");
        public static ForgeTypeId ElectricalFrequency { get; } = new ForgeTypeId("spec:ElectricalFrequency");
        public static ForgeTypeId ElectricalPotential { get; } = new ForgeTypeId("spec:ElectricalPotential");
        public static ForgeTypeId ElectricalPower { get; } = new ForgeTypeId("spec:ElectricalPower");
        public static ForgeTypeId ElectricalPowerDensity { get; } = new ForgeTypeId("spec:ElectricalPowerDensity");
        public static ForgeTypeId ElectricalResistivity { get; } = new ForgeTypeId("spec:ElectricalResistivity");
        public static ForgeTypeId ElectricalTemperature { get; } = new ForgeTypeId("spec:ElectricalTemperature");
        public static ForgeTypeId ElectricalTemperatureDifference { get; } = new ForgeTypeId("spec:ElectricalTemperatureDifference");
        public static ForgeTypeId Energy { get; } = new ForgeTypeId("spec:Energy");
        public static ForgeTypeId Factor { get; } = new ForgeTypeId("spec:Factor");
        public static ForgeTypeId Flow { get; } = new ForgeTypeId("spec:Flow");
        public static ForgeTypeId Force { get; } = new ForgeTypeId("spec:Force");
        public static ForgeTypeId ForceScale { get; } = new ForgeTypeId("spec:ForceScale");
        public static ForgeTypeId HeatGain { get; } = new ForgeTypeId("spec:HeatGain");
        public static ForgeTypeId HeatTransferCoefficient { get; } = new ForgeTypeId("spec:HeatTransferCoefficient");
        public static ForgeTypeId HeatingLoad { get; } = new ForgeTypeId("spec:HeatingLoad");
        public static ForgeTypeId HeatingLoadDividedByArea { get; } = new ForgeTypeId("spec:HeatingLoadDividedByArea");
        public static ForgeTypeId HeatingLoadDividedByVolume { get; } = new ForgeTypeId("spec:HeatingLoadDividedByVolume");
        public static ForgeTypeId HvacDensity { get; } = new ForgeTypeId("spec:HvacDensity");
        public static ForgeTypeId HvacEnergy { get; } = new ForgeTypeId("spec:HvacEnergy");
        public static ForgeTypeId HvacFriction { get; } = new ForgeTypeId("spec:HvacFriction");
        public static ForgeTypeId HvacPower { get; } = new ForgeTypeId("spec:HvacPower");
        public static ForgeTypeId HvacPowerDensity { get; } = new ForgeTypeId("spec:HvacPowerDensity");
        public static ForgeTypeId HvacPressure { get; } = new ForgeTypeId("spec:HvacPressure");
        public static ForgeTypeId HvacRoughness { get; } = new ForgeTypeId("spec:HvacRoughness");
        public static ForgeTypeId HvacSlope { get; } = new ForgeTypeId("spec:HvacSlope");
        public static ForgeTypeId HvacTemperature { get; } = new ForgeTypeId("spec:HvacTemperature");
        public static ForgeTypeId HvacTemperatureDifference { get; } = new ForgeTypeId("spec:HvacTemperatureDifference");
        public static ForgeTypeId HvacVelocity { get; } = new ForgeTypeId("spec:HvacVelocity");
        public static ForgeTypeId HvacViscosity { get; } = new ForgeTypeId("spec:HvacViscosity");
        public static ForgeTypeId Illuminance { get; } = new ForgeTypeId("spec:Illuminance");
        public static ForgeTypeId Length { get; } = new ForgeTypeId("spec:Length");
        public static ForgeTypeId LinearForce { get; } = new ForgeTypeId("spec:LinearForce");
        public static ForgeTypeId LinearForceScale { get; } = new ForgeTypeId("spec:LinearForceScale");
        public static ForgeTypeId LinearMoment { get; } = new ForgeTypeId("spec:LinearMoment");
        public static ForgeTypeId LinearMomentScale { get; } = new ForgeTypeId("spec:LinearMomentScale");
        public static ForgeTypeId Luminance { get; } = new ForgeTypeId("spec:Luminance");
        public static ForgeTypeId LuminousFlux { get; } = new ForgeTypeId("spec:LuminousFlux");
        public static ForgeTypeId LuminousIntensity { get; } = new ForgeTypeId("spec:LuminousIntensity");
        public static ForgeTypeId Mass { get; } = new ForgeTypeId("spec:Mass");
        public static ForgeTypeId MassDensity { get; } = new ForgeTypeId("spec:MassDensity");
        public static ForgeTypeId MassPerUnitArea { get; } = new ForgeTypeId("spec:MassPerUnitArea");
        public static ForgeTypeId MassPerUnitLength { get; } = new ForgeTypeId("spec:MassPerUnitLength");
        public static ForgeTypeId Moment { get; } = new ForgeTypeId("spec:Moment");
        public static ForgeTypeId MomentOfInertia { get; } = new ForgeTypeId("spec:MomentOfInertia");
        public static ForgeTypeId MomentScale { get; } = new ForgeTypeId("spec:MomentScale");
        public static ForgeTypeId Number { get; } = new ForgeTypeId("spec:Number");
        public static ForgeTypeId Period { get; } = new ForgeTypeId("spec:Period");
        public static ForgeTypeId Permeability { get; } = new ForgeTypeId("spec:Permeability");
        public static ForgeTypeId PipeDimension { get; } = new ForgeTypeId("spec:PipeDimension");
        public static ForgeTypeId PipeInsulationThickness { get; } = new ForgeTypeId("spec:PipeInsulationThickness");
        public static ForgeTypeId PipeMassPerUnitLength { get; } = new ForgeTypeId("spec:PipeMassPerUnitLength");
        public static ForgeTypeId PipeSize { get; } = new ForgeTypeId("spec:PipeSize");
        public static ForgeTypeId PipingDensity { get; } = new ForgeTypeId("spec:PipingDensity");
        public static ForgeTypeId PipingFriction { get; } = new ForgeTypeId("spec:PipingFriction");
        public static ForgeTypeId PipingMass { get; } = new ForgeTypeId("spec:PipingMass");
        public static ForgeTypeId PipingPressure { get; } = new ForgeTypeId("spec:PipingPressure");
        public static ForgeTypeId PipingRoughness { get; } = new ForgeTypeId("spec:PipingRoughness");
        public static ForgeTypeId PipingSlope { get; } = new ForgeTypeId("spec:PipingSlope");
        public static ForgeTypeId PipingTemperature { get; } = new ForgeTypeId("spec:PipingTemperature");
        public static ForgeTypeId PipingTemperatureDifference { get; } = new ForgeTypeId("spec:PipingTemperatureDifference");
        public static ForgeTypeId PipingVelocity { get; } = new ForgeTypeId("spec:PipingVelocity");
        public static ForgeTypeId PipingViscosity { get; } = new ForgeTypeId("spec:PipingViscosity");
        public static ForgeTypeId PipingVolume { get; } = new ForgeTypeId("spec:PipingVolume");
        public static ForgeTypeId Pulsation { get; } = new ForgeTypeId("spec:Pulsation");
        public static ForgeTypeId ReinforcementArea { get; } = new ForgeTypeId("spec:ReinforcementArea");
        public static ForgeTypeId ReinforcementAreaPerUnitLength { get; } = new ForgeTypeId("spec:ReinforcementAreaPerUnitLength");
        public static ForgeTypeId ReinforcementCover { get; } = new ForgeTypeId("spec:ReinforcementCover");
        public static ForgeTypeId ReinforcementLength { get; } = new ForgeTypeId("spec:ReinforcementLength");
        public static ForgeTypeId ReinforcementSpacing { get; } = new ForgeTypeId("spec:ReinforcementSpacing");
        public static ForgeTypeId ReinforcementVolume { get; } = new ForgeTypeId("spec:ReinforcementVolume");
        public static ForgeTypeId Rotation { get; } = new ForgeTypeId("spec:Rotation");
        public static ForgeTypeId SectionArea { get; } = new ForgeTypeId("spec:SectionArea");
        public static ForgeTypeId SectionDimension { get; } = new ForgeTypeId("spec:SectionDimension");
        public static ForgeTypeId SectionModulus { get; } = new ForgeTypeId("spec:SectionModulus");
        public static ForgeTypeId SectionProperty { get; } = new ForgeTypeId("spec:SectionProperty");
        public static ForgeTypeId SheetLength { get; } = new ForgeTypeId("spec:SheetLength");
        public static ForgeTypeId SiteAngle { get; } = new ForgeTypeId("spec:SiteAngle");
        public static ForgeTypeId Slope { get; } = new ForgeTypeId("spec:Slope");
        public static ForgeTypeId SpecificHeat { get; } = new ForgeTypeId("spec:SpecificHeat");
        public static ForgeTypeId SpecificHeatOfVaporization { get; } = new ForgeTypeId("spec:SpecificHeatOfVaporization");
        public static ForgeTypeId Speed { get; } = new ForgeTypeId("spec:Speed");
        public static ForgeTypeId Stationing { get; } = new ForgeTypeId("spec:Stationing");
        public static ForgeTypeId Stress { get; } = new ForgeTypeId("spec:Stress");
        public static ForgeTypeId StructuralFrequency { get; } = new ForgeTypeId("spec:StructuralFrequency");
        public static ForgeTypeId StructuralVelocity { get; } = new ForgeTypeId("spec:StructuralVelocity");
        public static ForgeTypeId SurfaceAreaPerUnitLength { get; } = new ForgeTypeId("spec:SurfaceAreaPerUnitLength");
        public static ForgeTypeId ThermalConductivity { get; } = new ForgeTypeId("spec:ThermalConductivity");
        public static ForgeTypeId ThermalExpansionCoefficient { get; } = new ForgeTypeId("spec:ThermalExpansionCoefficient");
        public static ForgeTypeId ThermalMass { get; } = new ForgeTypeId("spec:ThermalMass");
        public static ForgeTypeId ThermalResistance { get; } = new ForgeTypeId("spec:ThermalResistance");
        public static ForgeTypeId Time { get; } = new ForgeTypeId("spec:Time");
        public static ForgeTypeId UnitWeight { get; } = new ForgeTypeId("spec:UnitWeight");
        public static ForgeTypeId Volume { get; } = new ForgeTypeId("spec:Volume");
        public static ForgeTypeId WarpingConstant { get; } = new ForgeTypeId("spec:WarpingConstant");
        public static ForgeTypeId Wattage { get; } = new ForgeTypeId("spec:Wattage");
        public static ForgeTypeId Weight { get; } = new ForgeTypeId("spec:Weight");
        public static ForgeTypeId WeightPerUnitLength { get; } = new ForgeTypeId("spec:WeightPerUnitLength");
        public static ForgeTypeId WireDiameter { get; } = new ForgeTypeId("spec:WireDiameter");

        public static class Boolean
        {
            public static ForgeTypeId YesNo { get; } = new ForgeTypeId("spec:Boolean.YesNo");
        }

        public static class String
        {
            public static ForgeTypeId Text { get; } = new ForgeTypeId("spec:String.Text");
            public static ForgeTypeId MultilineText { get; } = new ForgeTypeId("spec:String.MultilineText");
            public static ForgeTypeId Url { get; } = new ForgeTypeId("spec:String.Url");
        }

        public static class Int
        {
            public static ForgeTypeId Integer { get; } = new ForgeTypeId("spec:Int.Integer");
            public static ForgeTypeId NumberOfPoles { get; } = new ForgeTypeId("spec:Int.NumberOfPoles");
        }

        public static class Reference
        {
            public static ForgeTypeId Image { get; } = new ForgeTypeId("spec:Reference.Image");
            public static ForgeTypeId LoadClassification { get; } = new ForgeTypeId("spec:Reference.LoadClassification");
            public static ForgeTypeId Material { get; } = new ForgeTypeId("spec:Reference.Material");
        }

        internal static IEnumerable<ForgeTypeId> Measurable => typeof(SpecTypeId).GetProperties().Select(p => (ForgeTypeId)p.GetValue(null));
    }

    public static class UnitTypeId
    {
        public static ForgeTypeId Acres { get; } = new ForgeTypeId("unit:Acres");
        public static ForgeTypeId Amperes { get; } = new ForgeTypeId("unit:Amperes");
        public static ForgeTypeId Atmospheres { get; } = new ForgeTypeId("unit:Atmospheres");
        public static ForgeTypeId Bars { get; } = new ForgeTypeId("unit:Bars");
        public static ForgeTypeId BritishThermalUnits { get; } = new ForgeTypeId("unit:BritishThermalUnits");
        public static ForgeTypeId BritishThermalUnitsPerDegreeFahrenheit { get; } = new ForgeTypeId("unit:BritishThermalUnitsPerDegreeFahrenheit");
        public static ForgeTypeId BritishThermalUnitsPerHour { get; } = new ForgeTypeId("unit:BritishThermalUnitsPerHour");
        public static ForgeTypeId BritishThermalUnitsPerHourCubicFoot { get; } = new ForgeTypeId("unit:BritishThermalUnitsPerHourCubicFoot");
        public static ForgeTypeId BritishThermalUnitsPerHourFootDegreeFahrenheit { get; } = new ForgeTypeId("unit:BritishThermalUnitsPerHourFootDegreeFahrenheit");
        public static ForgeTypeId BritishThermalUnitsPerHourSquareFoot { get; } = new ForgeTypeId("unit:BritishThermalUnitsPerHourSquareFoot");
        public static ForgeTypeId BritishThermalUnitsPerHourSquareFootDegreeFahrenheit { get; } = new ForgeTypeId("unit:BritishThermalUnitsPerHourSquareFootDegreeFahrenheit");
        public static ForgeTypeId BritishThermalUnitsPerPound { get; } = new ForgeTypeId("unit:BritishThermalUnitsPerPound");
        public static ForgeTypeId BritishThermalUnitsPerPoundDegreeFahrenheit { get; } = new ForgeTypeId("unit:BritishThermalUnitsPerPoundDegreeFahrenheit");
        public static ForgeTypeId BritishThermalUnitsPerSecond { get; } = new ForgeTypeId("unit:BritishThermalUnitsPerSecond");
        public static ForgeTypeId Calories { get; } = new ForgeTypeId("unit:Calories");
        public static ForgeTypeId CaloriesPerSecond { get; } = new ForgeTypeId("unit:CaloriesPerSecond");
        public static ForgeTypeId Candelas { get; } = new ForgeTypeId("unit:Candelas");
        public static ForgeTypeId CandelasPerSquareMeter { get; } = new ForgeTypeId("unit:CandelasPerSquareMeter");
        public static ForgeTypeId Celsius { get; } = new ForgeTypeId("unit:Celsius");
        public static ForgeTypeId CelsiusInterval { get; } = new ForgeTypeId("unit:CelsiusInterval");
        public static ForgeTypeId Centimeters { get; } = new ForgeTypeId("unit:Centimeters");
        public static ForgeTypeId CentimetersPerMinute { get; } = new ForgeTypeId("unit:CentimetersPerMinute");
        public static ForgeTypeId CentimetersToTheFourthPower { get; } = new ForgeTypeId("unit:CentimetersToTheFourthPower");
        public static ForgeTypeId CentimetersToTheSixthPower { get; } = new ForgeTypeId("unit:CentimetersToTheSixthPower");
        public static ForgeTypeId Centipoises { get; } = new ForgeTypeId("unit:Centipoises");
        public static ForgeTypeId CubicCentimeters { get; } = new ForgeTypeId("unit:CubicCentimeters");
        public static ForgeTypeId CubicFeet { get; } = new ForgeTypeId("unit:CubicFeet");
        public static ForgeTypeId CubicFeetPerHour { get; } = new ForgeTypeId("unit:CubicFeetPerHour");
        public static ForgeTypeId CubicFeetPerKip { get; } = new ForgeTypeId("unit:CubicFeetPerKip");
        public static ForgeTypeId CubicFeetPerMinute { get; } = new ForgeTypeId("unit:CubicFeetPerMinute");
        public static ForgeTypeId CubicFeetPerMinuteCubicFoot { get; } = new ForgeTypeId("unit:CubicFeetPerMinuteCubicFoot");
        public static ForgeTypeId CubicFeetPerMinuteSquareFoot { get; } = new ForgeTypeId("unit:CubicFeetPerMinuteSquareFoot");
        public static ForgeTypeId CubicFeetPerMinuteTonOfRefrigeration { get; } = new ForgeTypeId("unit:CubicFeetPerMinuteTonOfRefrigeration");
        public static ForgeTypeId CubicInches { get; } = new ForgeTypeId("unit:CubicInches");
        public static ForgeTypeId CubicMeters { get; } = new ForgeTypeId("unit:CubicMeters");
        public static ForgeTypeId CubicMetersPerHour { get; } = new ForgeTypeId("unit:CubicMetersPerHour");
        public static ForgeTypeId CubicMetersPerKilonewton { get; } = new ForgeTypeId("unit:CubicMetersPerKilonewton");
        public static ForgeTypeId CubicMetersPerSecond { get; } = new ForgeTypeId("unit:CubicMetersPerSecond");
        public static ForgeTypeId CubicMillimeters { get; } = new ForgeTypeId("unit:CubicMillimeters");
        public static ForgeTypeId CubicYards { get; } = new ForgeTypeId("unit:CubicYards");
        public static ForgeTypeId Currency { get; } = new ForgeTypeId("unit:Currency");
        public static ForgeTypeId Custom { get; } = new ForgeTypeId("unit:Custom");
        public static ForgeTypeId CyclesPerSecond { get; } = new ForgeTypeId("unit:CyclesPerSecond");
        public static ForgeTypeId Decimeters { get; } = new ForgeTypeId("unit:Decimeters");
        public static ForgeTypeId Degrees { get; } = new ForgeTypeId("unit:Degrees");
        public static ForgeTypeId DegreesMinutes { get; } = new ForgeTypeId("unit:DegreesMinutes");
        public static ForgeTypeId DekanewtonMeters { get; } = new ForgeTypeId("unit:DekanewtonMeters");
        public static ForgeTypeId DekanewtonMetersPerMeter { get; } = new ForgeTypeId("unit:DekanewtonMetersPerMeter");
        public static ForgeTypeId Dekanewtons { get; } = new ForgeTypeId("unit:Dekanewtons");
        public static ForgeTypeId DekanewtonsPerMeter { get; } = new ForgeTypeId("unit:DekanewtonsPerMeter");
        public static ForgeTypeId DekanewtonsPerSquareMeter { get; } = new ForgeTypeId("unit:DekanewtonsPerSquareMeter");
        public static ForgeTypeId Fahrenheit { get; } = new ForgeTypeId("unit:Fahrenheit");
        public static ForgeTypeId FahrenheitInterval { get; } = new ForgeTypeId("unit:FahrenheitInterval");
        public static ForgeTypeId Feet { get; } = new ForgeTypeId("unit:Feet");
        public static ForgeTypeId FeetFractionalInches { get; } = new ForgeTypeId("unit:FeetFractionalInches");
        public static ForgeTypeId FeetOfWater39_2DegreesFahrenheit { get; } = new ForgeTypeId("unit:FeetOfWater39_2DegreesFahrenheit");
        public static ForgeTypeId FeetOfWater39_2DegreesFahrenheitPer100Feet { get; } = new ForgeTypeId("unit:FeetOfWater39_2DegreesFahrenheitPer100Feet");
        public static ForgeTypeId FeetPerKip { get; } = new ForgeTypeId("unit:FeetPerKip");
        public static ForgeTypeId FeetPerMinute { get; } = new ForgeTypeId("unit:FeetPerMinute");
        public static ForgeTypeId FeetPerSecond { get; } = new ForgeTypeId("unit:FeetPerSecond");
        public static ForgeTypeId FeetPerSecondSquared { get; } = new ForgeTypeId("unit:FeetPerSecondSquared");
        public static ForgeTypeId FeetToTheFourthPower { get; } = new ForgeTypeId("unit:FeetToTheFourthPower");
        public static ForgeTypeId FeetToTheSixthPower { get; } = new ForgeTypeId("unit:FeetToTheSixthPower");
        public static ForgeTypeId Fixed { get; } = new ForgeTypeId("unit:Fixed");
        public static ForgeTypeId Footcandles { get; } = new ForgeTypeId("unit:Footcandles");
        public static ForgeTypeId Footlamberts { get; } = new ForgeTypeId("unit:Footlamberts");
        public static ForgeTypeId FractionalInches { get; } = new ForgeTypeId("unit:FractionalInches");
        public static ForgeTypeId General { get; } = new ForgeTypeId("unit:General");
        public static ForgeTypeId Gradians { get; } = new ForgeTypeId("unit:Gradians");
        public static ForgeTypeId GrainsPerHourSquareFootInchMercury { get; } = new ForgeTypeId("unit:GrainsPerHourSquareFootInchMercury");
        public static ForgeTypeId Hectares { get; } = new ForgeTypeId("unit:Hectares");
        public static ForgeTypeId Hertz { get; } = new ForgeTypeId("unit:Hertz");
        public static ForgeTypeId Horsepower { get; } = new ForgeTypeId("unit:Horsepower");
        public static ForgeTypeId HourSquareFootDegreesFahrenheitPerBritishThermalUnit { get; } = new ForgeTypeId("unit:HourSquareFootDegreesFahrenheitPerBritishThermalUnit");
        public static ForgeTypeId Hours { get; } = new ForgeTypeId("unit:Hours");
        public static ForgeTypeId Inches { get; } = new ForgeTypeId("unit:Inches");
        public static ForgeTypeId InchesOfMercury32DegreesFahrenheit { get; } = new ForgeTypeId("unit:InchesOfMercury32DegreesFahrenheit");
        public static ForgeTypeId InchesOfWater60DegreesFahrenheit { get; } = new ForgeTypeId("unit:InchesOfWater60DegreesFahrenheit");
        public static ForgeTypeId InchesOfWater60DegreesFahrenheitPer100Feet { get; } = new ForgeTypeId("unit:InchesOfWater60DegreesFahrenheitPer100Feet");
        public static ForgeTypeId InchesPerSecondSquared { get; } = new ForgeTypeId("unit:InchesPerSecondSquared");
        public static ForgeTypeId InchesToTheFourthPower { get; } = new ForgeTypeId("unit:InchesToTheFourthPower");
        public static ForgeTypeId InchesToTheSixthPower { get; } = new ForgeTypeId("unit:InchesToTheSixthPower");
        public static ForgeTypeId InverseDegreesCelsius { get; } = new ForgeTypeId("unit:InverseDegreesCelsius");
        public static ForgeTypeId InverseDegreesFahrenheit { get; } = new ForgeTypeId("unit:InverseDegreesFahrenheit");
        public static ForgeTypeId InverseKilonewtons { get; } = new ForgeTypeId("unit:InverseKilonewtons");
        public static ForgeTypeId InverseKips { get; } = new ForgeTypeId("unit:InverseKips");
        public static ForgeTypeId Joules { get; } = new ForgeTypeId("unit:Joules");
        public static ForgeTypeId JoulesPerGram { get; } = new ForgeTypeId("unit:JoulesPerGram");
        public static ForgeTypeId JoulesPerGramDegreeCelsius { get; } = new ForgeTypeId("unit:JoulesPerGramDegreeCelsius");
        public static ForgeTypeId JoulesPerKelvin { get; } = new ForgeTypeId("unit:JoulesPerKelvin");
        public static ForgeTypeId JoulesPerKilogramDegreeCelsius { get; } = new ForgeTypeId("unit:JoulesPerKilogramDegreeCelsius");
        public static ForgeTypeId Kelvin { get; } = new ForgeTypeId("unit:Kelvin");
        public static ForgeTypeId KelvinInterval { get; } = new ForgeTypeId("unit:KelvinInterval");
        public static ForgeTypeId Kiloamperes { get; } = new ForgeTypeId("unit:Kiloamperes");
        public static ForgeTypeId Kilocalories { get; } = new ForgeTypeId("unit:Kilocalories");
        public static ForgeTypeId KilocaloriesPerSecond { get; } = new ForgeTypeId("unit:KilocaloriesPerSecond");
        public static ForgeTypeId KilogramForceMeters { get; } = new ForgeTypeId("unit:KilogramForceMeters");
        public static ForgeTypeId KilogramForceMetersPerMeter { get; } = new ForgeTypeId("unit:KilogramForceMetersPerMeter");
        public static ForgeTypeId Kilograms { get; } = new ForgeTypeId("unit:Kilograms");
        public static ForgeTypeId KilogramsForce { get; } = new ForgeTypeId("unit:KilogramsForce");
        public static ForgeTypeId KilogramsForcePerMeter { get; } = new ForgeTypeId("unit:KilogramsForcePerMeter");
        public static ForgeTypeId KilogramsForcePerSquareMeter { get; } = new ForgeTypeId("unit:KilogramsForcePerSquareMeter");
        public static ForgeTypeId KilogramsPerCubicMeter { get; } = new ForgeTypeId("unit:KilogramsPerCubicMeter");
        public static ForgeTypeId KilogramsPerMeter { get; } = new ForgeTypeId("unit:KilogramsPerMeter");
        public static ForgeTypeId KilogramsPerSquareMeter { get; } = new ForgeTypeId("unit:KilogramsPerSquareMeter");
        public static ForgeTypeId Kilojoules { get; } = new ForgeTypeId("unit:Kilojoules");
        public static ForgeTypeId KilojoulesPerKelvin { get; } = new ForgeTypeId("unit:KilojoulesPerKelvin");
        public static ForgeTypeId KilometersPerHour { get; } = new ForgeTypeId("unit:KilometersPerHour");
        public static ForgeTypeId KilometersPerSecondSquared { get; } = new ForgeTypeId("unit:KilometersPerSecondSquared");
        public static ForgeTypeId KilonewtonMeters { get; } = new ForgeTypeId("unit:KilonewtonMeters");
        public static ForgeTypeId KilonewtonMetersPerDegree { get; } = new ForgeTypeId("unit:KilonewtonMetersPerDegree");
        public static ForgeTypeId KilonewtonMetersPerDegreePerMeter { get; } = new ForgeTypeId("unit:KilonewtonMetersPerDegreePerMeter");
        public static ForgeTypeId KilonewtonMetersPerMeter { get; } = new ForgeTypeId("unit:KilonewtonMetersPerMeter");
        public static ForgeTypeId Kilonewtons { get; } = new ForgeTypeId("unit:Kilonewtons");
        public static ForgeTypeId KilonewtonsPerCubicMeter { get; } = new ForgeTypeId("unit:KilonewtonsPerCubicMeter");
        public static ForgeTypeId KilonewtonsPerMeter { get; } = new ForgeTypeId("unit:KilonewtonsPerMeter");
        public static ForgeTypeId KilonewtonsPerSquareCentimeter { get; } = new ForgeTypeId("unit:KilonewtonsPerSquareCentimeter");
        public static ForgeTypeId KilonewtonsPerSquareMeter { get; } = new ForgeTypeId("unit:KilonewtonsPerSquareMeter");
        public static ForgeTypeId KilonewtonsPerSquareMillimeter { get; } = new ForgeTypeId("unit:KilonewtonsPerSquareMillimeter");
        public static ForgeTypeId Kilopascals { get; } = new ForgeTypeId("unit:Kilopascals");
        public static ForgeTypeId KilovoltAmperes { get; } = new ForgeTypeId("unit:KilovoltAmperes");
        public static ForgeTypeId Kilovolts { get; } = new ForgeTypeId("unit:Kilovolts");
        public static ForgeTypeId KilowattHours { get; } = new ForgeTypeId("unit:KilowattHours");
        public static ForgeTypeId Kilowatts { get; } = new ForgeTypeId("unit:Kilowatts");
        public static ForgeTypeId KipFeet { get; } = new ForgeTypeId("unit:KipFeet");
        public static ForgeTypeId KipFeetPerDegree { get; } = new ForgeTypeId("unit:KipFeetPerDegree");
        public static ForgeTypeId KipFeetPerDegreePerFoot { get; } = new ForgeTypeId("unit:KipFeetPerDegreePerFoot");
        public static ForgeTypeId KipFeetPerFoot { get; } = new ForgeTypeId("unit:KipFeetPerFoot");
        public static ForgeTypeId Kips { get; } = new ForgeTypeId("unit:Kips");
        public static ForgeTypeId KipsPerCubicFoot { get; } = new ForgeTypeId("unit:KipsPerCubicFoot");
        public static ForgeTypeId KipsPerCubicInch { get; } = new ForgeTypeId("unit:KipsPerCubicInch");
        public static ForgeTypeId KipsPerFoot { get; } = new ForgeTypeId("unit:KipsPerFoot");
        public static ForgeTypeId KipsPerInch { get; } = new ForgeTypeId("unit:KipsPerInch");
        public static ForgeTypeId KipsPerSquareFoot { get; } = new ForgeTypeId("unit:KipsPerSquareFoot");
        public static ForgeTypeId KipsPerSquareInch { get; } = new ForgeTypeId("unit:KipsPerSquareInch");
        public static ForgeTypeId Liters { get; } = new ForgeTypeId("unit:Liters");
        public static ForgeTypeId LitersPerHour { get; } = new ForgeTypeId("unit:LitersPerHour");
        public static ForgeTypeId LitersPerMinute { get; } = new ForgeTypeId("unit:LitersPerMinute");
        public static ForgeTypeId LitersPerSecond { get; } = new ForgeTypeId("unit:LitersPerSecond");
        public static ForgeTypeId LitersPerSecondCubicMeter { get; } = new ForgeTypeId("unit:LitersPerSecondCubicMeter");
        public static ForgeTypeId LitersPerSecondKilowatt { get; } = new ForgeTypeId("unit:LitersPerSecondKilowatt");
        public static ForgeTypeId LitersPerSecondSquareMeter { get; } = new ForgeTypeId("unit:LitersPerSecondSquareMeter");
        public static ForgeTypeId Lumens { get; } = new ForgeTypeId("unit:Lumens");
        public static ForgeTypeId LumensPerWatt { get; } = new ForgeTypeId("unit:LumensPerWatt");
        public static ForgeTypeId Lux { get; } = new ForgeTypeId("unit:Lux");
        public static ForgeTypeId MeganewtonMeters { get; } = new ForgeTypeId("unit:MeganewtonMeters");
        public static ForgeTypeId MeganewtonMetersPerMeter { get; } = new ForgeTypeId("unit:MeganewtonMetersPerMeter");
        public static ForgeTypeId Meganewtons { get; } = new ForgeTypeId("unit:Meganewtons");
        public static ForgeTypeId MeganewtonsPerMeter { get; } = new ForgeTypeId("unit:MeganewtonsPerMeter");
        public static ForgeTypeId MeganewtonsPerSquareMeter { get; } = new ForgeTypeId("unit:MeganewtonsPerSquareMeter");
        public static ForgeTypeId Megapascals { get; } = new ForgeTypeId("unit:Megapascals");
        public static ForgeTypeId Meters { get; } = new ForgeTypeId("unit:Meters");
        public static ForgeTypeId MetersCentimeters { get; } = new ForgeTypeId("unit:MetersCentimeters");
        public static ForgeTypeId MetersPerKilonewton { get; } = new ForgeTypeId("unit:MetersPerKilonewton");
        public static ForgeTypeId MetersPerSecond { get; } = new ForgeTypeId("unit:MetersPerSecond");
        public static ForgeTypeId MetersPerSecondSquared { get; } = new ForgeTypeId("unit:MetersPerSecondSquared");
        public static ForgeTypeId MetersToTheFourthPower { get; } = new ForgeTypeId("unit:MetersToTheFourthPower");
        public static ForgeTypeId MetersToTheSixthPower { get; } = new ForgeTypeId("unit:MetersToTheSixthPower");
        public static ForgeTypeId MicroinchesPerInchDegreeFahrenheit { get; } = new ForgeTypeId("unit:MicroinchesPerInchDegreeFahrenheit");
        public static ForgeTypeId MicrometersPerMeterDegreeCelsius { get; } = new ForgeTypeId("unit:MicrometersPerMeterDegreeCelsius");
        public static ForgeTypeId MilesPerHour { get; } = new ForgeTypeId("unit:MilesPerHour");
        public static ForgeTypeId MilesPerSecondSquared { get; } = new ForgeTypeId("unit:MilesPerSecondSquared");
        public static ForgeTypeId Milliamperes { get; } = new ForgeTypeId("unit:Milliamperes");
        public static ForgeTypeId Millimeters { get; } = new ForgeTypeId("unit:Millimeters");
        public static ForgeTypeId MillimetersOfMercury { get; } = new ForgeTypeId("unit:MillimetersOfMercury");
        public static ForgeTypeId MillimetersToTheFourthPower { get; } = new ForgeTypeId("unit:MillimetersToTheFourthPower");
        public static ForgeTypeId MillimetersToTheSixthPower { get; } = new ForgeTypeId("unit:MillimetersToTheSixthPower");
        public static ForgeTypeId Milliseconds { get; } = new ForgeTypeId("unit:Milliseconds");
        public static ForgeTypeId Millivolts { get; } = new ForgeTypeId("unit:Millivolts");
        public static ForgeTypeId Minutes { get; } = new ForgeTypeId("unit:Minutes");
        public static ForgeTypeId NanogramsPerPascalSecondSquareMeter { get; } = new ForgeTypeId("unit:NanogramsPerPascalSecondSquareMeter");
        public static ForgeTypeId NewtonMeters { get; } = new ForgeTypeId("unit:NewtonMeters");
        public static ForgeTypeId NewtonMetersPerMeter { get; } = new ForgeTypeId("unit:NewtonMetersPerMeter");
        public static ForgeTypeId Newtons { get; } = new ForgeTypeId("unit:Newtons");
        public static ForgeTypeId NewtonsPerMeter { get; } = new ForgeTypeId("unit:NewtonsPerMeter");
        public static ForgeTypeId NewtonsPerSquareMeter { get; } = new ForgeTypeId("unit:NewtonsPerSquareMeter");
        public static ForgeTypeId NewtonsPerSquareMillimeter { get; } = new ForgeTypeId("unit:NewtonsPerSquareMillimeter");
        public static ForgeTypeId OhmMeters { get; } = new ForgeTypeId("unit:OhmMeters");
        public static ForgeTypeId OneToRatio { get; } = new ForgeTypeId("unit:OneToRatio");
        public static ForgeTypeId PascalSeconds { get; } = new ForgeTypeId("unit:PascalSeconds");
        public static ForgeTypeId Pascals { get; } = new ForgeTypeId("unit:Pascals");
        public static ForgeTypeId PascalsPerMeter { get; } = new ForgeTypeId("unit:PascalsPerMeter");
        public static ForgeTypeId PerMille { get; } = new ForgeTypeId("unit:PerMille");
        public static ForgeTypeId Percentage { get; } = new ForgeTypeId("unit:Percentage");
        public static ForgeTypeId PoundForceFeet { get; } = new ForgeTypeId("unit:PoundForceFeet");
        public static ForgeTypeId PoundForceFeetPerFoot { get; } = new ForgeTypeId("unit:PoundForceFeetPerFoot");
        public static ForgeTypeId PoundsForce { get; } = new ForgeTypeId("unit:PoundsForce");
        public static ForgeTypeId PoundsForcePerCubicFoot { get; } = new ForgeTypeId("unit:PoundsForcePerCubicFoot");
        public static ForgeTypeId PoundsForcePerFoot { get; } = new ForgeTypeId("unit:PoundsForcePerFoot");
        public static ForgeTypeId PoundsForcePerSquareFoot { get; } = new ForgeTypeId("unit:PoundsForcePerSquareFoot");
        public static ForgeTypeId PoundsForcePerSquareInch { get; } = new ForgeTypeId("unit:PoundsForcePerSquareInch");
        public static ForgeTypeId PoundsMass { get; } = new ForgeTypeId("unit:PoundsMass");
        public static ForgeTypeId PoundsMassPerCubicFoot { get; } = new ForgeTypeId("unit:PoundsMassPerCubicFoot");
        public static ForgeTypeId PoundsMassPerCubicInch { get; } = new ForgeTypeId("unit:PoundsMassPerCubicInch");
        public static ForgeTypeId PoundsMassPerFoot { get; } = new ForgeTypeId("unit:PoundsMassPerFoot");
        public static ForgeTypeId PoundsMassPerFootHour { get; } = new ForgeTypeId("unit:PoundsMassPerFootHour");
        public static ForgeTypeId PoundsMassPerFootSecond { get; } = new ForgeTypeId("unit:PoundsMassPerFootSecond");
        public static ForgeTypeId PoundsMassPerSquareFoot { get; } = new ForgeTypeId("unit:PoundsMassPerSquareFoot");
        public static ForgeTypeId Radians { get; } = new ForgeTypeId("unit:Radians");
        public static ForgeTypeId RadiansPerSecond { get; } = new ForgeTypeId("unit:RadiansPerSecond");
        public static ForgeTypeId Rankine { get; } = new ForgeTypeId("unit:Rankine");
        public static ForgeTypeId RankineInterval { get; } = new ForgeTypeId("unit:RankineInterval");
        public static ForgeTypeId RatioTo1 { get; } = new ForgeTypeId("unit:RatioTo1");
        public static ForgeTypeId RatioTo10 { get; } = new ForgeTypeId("unit:RatioTo10");
        public static ForgeTypeId RatioTo12 { get; } = new ForgeTypeId("unit:RatioTo12");
        public static ForgeTypeId RiseDividedBy1000Millimeters { get; } = new ForgeTypeId("unit:RiseDividedBy1000Millimeters");
        public static ForgeTypeId RiseDividedBy10Feet { get; } = new ForgeTypeId("unit:RiseDividedBy10Feet");
        public static ForgeTypeId RiseDividedBy120Inches { get; } = new ForgeTypeId("unit:RiseDividedBy120Inches");
        public static ForgeTypeId RiseDividedBy12Inches { get; } = new ForgeTypeId("unit:RiseDividedBy12Inches");
        public static ForgeTypeId RiseDividedBy1Foot { get; } = new ForgeTypeId("unit:RiseDividedBy1Foot");
        public static ForgeTypeId Seconds { get; } = new ForgeTypeId("unit:Seconds");
        public static ForgeTypeId SlopeDegrees { get; } = new ForgeTypeId("unit:SlopeDegrees");
        public static ForgeTypeId SquareCentimeters { get; } = new ForgeTypeId("unit:SquareCentimeters");
        public static ForgeTypeId SquareCentimetersPerMeter { get; } = new ForgeTypeId("unit:SquareCentimetersPerMeter");
        public static ForgeTypeId SquareFeet { get; } = new ForgeTypeId("unit:SquareFeet");
        public static ForgeTypeId SquareFeetPer1000BritishThermalUnitsPerHour { get; } = new ForgeTypeId("unit:SquareFeetPer1000BritishThermalUnitsPerHour");
        public static ForgeTypeId SquareFeetPerFoot { get; } = new ForgeTypeId("unit:SquareFeetPerFoot");
        public static ForgeTypeId SquareFeetPerKip { get; } = new ForgeTypeId("unit:SquareFeetPerKip");
        public static ForgeTypeId SquareFeetPerTonOfRefrigeration { get; } = new ForgeTypeId("unit:SquareFeetPerTonOfRefrigeration");
        public static ForgeTypeId SquareInches { get; } = new ForgeTypeId("unit:SquareInches");
        public static ForgeTypeId SquareInchesPerFoot { get; } = new ForgeTypeId("unit:SquareInchesPerFoot");
        public static ForgeTypeId SquareMeterKelvinsPerWatt { get; } = new ForgeTypeId("unit:SquareMeterKelvinsPerWatt");
        public static ForgeTypeId SquareMeters { get; } = new ForgeTypeId("unit:SquareMeters");
        public static ForgeTypeId SquareMetersPerKilonewton { get; } = new ForgeTypeId("unit:SquareMetersPerKilonewton");
        public static ForgeTypeId SquareMetersPerKilowatt { get; } = new ForgeTypeId("unit:SquareMetersPerKilowatt");
        public static ForgeTypeId SquareMetersPerMeter { get; } = new ForgeTypeId("unit:SquareMetersPerMeter");
        public static ForgeTypeId SquareMillimeters { get; } = new ForgeTypeId("unit:SquareMillimeters");
        public static ForgeTypeId SquareMillimetersPerMeter { get; } = new ForgeTypeId("unit:SquareMillimetersPerMeter");
        public static ForgeTypeId StationingFeet { get; } = new ForgeTypeId("unit:StationingFeet");
        public static ForgeTypeId StationingMeters { get; } = new ForgeTypeId("unit:StationingMeters");
        public static ForgeTypeId Therms { get; } = new ForgeTypeId("unit:Therms");
        public static ForgeTypeId TonneForceMeters { get; } = new ForgeTypeId("unit:TonneForceMeters");
        public static ForgeTypeId TonneForceMetersPerMeter { get; } = new ForgeTypeId("unit:TonneForceMetersPerMeter");
        public static ForgeTypeId Tonnes { get; } = new ForgeTypeId("unit:Tonnes");
        public static ForgeTypeId TonnesForce { get; } = new ForgeTypeId("unit:TonnesForce");
        public static ForgeTypeId TonnesForcePerMeter { get; } = new ForgeTypeId("unit:TonnesForcePerMeter");
        public static ForgeTypeId TonnesForcePerSquareMeter { get; } = new ForgeTypeId("unit:TonnesForcePerSquareMeter");
        public static ForgeTypeId TonsOfRefrigeration { get; } = new ForgeTypeId("unit:TonsOfRefrigeration");
        public static ForgeTypeId UsGallons { get; } = new ForgeTypeId("unit:UsGallons");
        public static ForgeTypeId UsGallonsPerHour { get; } = new ForgeTypeId("unit:UsGallonsPerHour");
        public static ForgeTypeId UsGallonsPerMinute { get; } = new ForgeTypeId("unit:UsGallonsPerMinute");
        public static ForgeTypeId UsSurveyFeet { get; } = new ForgeTypeId("unit:UsSurveyFeet");
        public static ForgeTypeId UsTonnesForce { get; } = new ForgeTypeId("unit:UsTonnesForce");
        public static ForgeTypeId UsTonnesMass { get; } = new ForgeTypeId("unit:UsTonnesMass");
        public static ForgeTypeId VoltAmperes { get; } = new ForgeTypeId("unit:VoltAmperes");
        public static ForgeTypeId Volts { get; } = new ForgeTypeId("unit:Volts");
        public static ForgeTypeId Watts { get; } = new ForgeTypeId("unit:Watts");
        public static ForgeTypeId WattsPerCubicFoot { get; } = new ForgeTypeId("unit:WattsPerCubicFoot");
        public static ForgeTypeId WattsPerCubicMeter { get; } = new ForgeTypeId("unit:WattsPerCubicMeter");
        public static ForgeTypeId WattsPerMeterKelvin { get; } = new ForgeTypeId("unit:WattsPerMeterKelvin");
        public static ForgeTypeId WattsPerSquareFoot { get; } = new ForgeTypeId("unit:WattsPerSquareFoot");
        public static ForgeTypeId WattsPerSquareMeter { get; } = new ForgeTypeId("unit:WattsPerSquareMeter");
        public static ForgeTypeId WattsPerSquareMeterKelvin { get; } = new ForgeTypeId("unit:WattsPerSquareMeterKelvin");

        internal static IEnumerable<ForgeTypeId> All => typeof(UnitTypeId).GetProperties().Select(p => (ForgeTypeId)p.GetValue(null));
    }

    public static class DisciplineTypeId
    {
        public static ForgeTypeId Architecture { get; } = new ForgeTypeId("discipline:Architecture");
        public static ForgeTypeId Common { get; } = new ForgeTypeId("discipline:Common");
        public static ForgeTypeId Electrical { get; } = new ForgeTypeId("discipline:Electrical");
        public static ForgeTypeId Energy { get; } = new ForgeTypeId("discipline:Energy");
        public static ForgeTypeId Hvac { get; } = new ForgeTypeId("discipline:Hvac");
        public static ForgeTypeId Infrastructure { get; } = new ForgeTypeId("discipline:Infrastructure");
        public static ForgeTypeId Piping { get; } = new ForgeTypeId("discipline:Piping");
        public static ForgeTypeId Structural { get; } = new ForgeTypeId("discipline:Structural");
    }

    public static class GroupTypeId
    {
        public static ForgeTypeId Analytical { get; } = new ForgeTypeId("group:Analytical");
        public static ForgeTypeId Data { get; } = new ForgeTypeId("group:Data");
        public static ForgeTypeId Dimensions { get; } = new ForgeTypeId("group:Dimensions");
        public static ForgeTypeId IdentityData { get; } = new ForgeTypeId("group:IdentityData");
        public static ForgeTypeId Constraints { get; } = new ForgeTypeId("group:Constraints");
        public static ForgeTypeId Geometry { get; } = new ForgeTypeId("group:Geometry");
        public static ForgeTypeId Graphics { get; } = new ForgeTypeId("group:Graphics");
        public static ForgeTypeId Materials { get; } = new ForgeTypeId("group:Materials");
        public static ForgeTypeId Text { get; } = new ForgeTypeId("group:Text");
        public static ForgeTypeId Other { get; } = new ForgeTypeId("group:Other");
    }

    public static class ParameterGroupTypeId
    {
        public static ForgeTypeId Invalid { get; } = new ForgeTypeId();
    }
}
