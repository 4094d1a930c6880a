// Stand-in for the Revit API's units (RevitAPI.dll, Autodesk.Revit.DB): internal units (feet, square and cubic feet,
// radians, seconds, kilograms), conversion to and from the display units of length, area, volume, angle, slope, time
// and mass, unit formatting and parsing with symbols. Specs of other kinds are shown in the General unit (internal
// value); units of other kinds are known by name only: converting them throws, as the stand-in has no factor for them.
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public enum UnitSystem { Metric, Imperial }

    public enum UnitGroup { Common, Structural, HVAC, Electrical, Piping, Energy, Infrastructure, Architecture, Invalid }

    public static class UnitUtils
    {
        private static readonly Dictionary<ForgeTypeId, (string Kind, double Factor, string Symbol)> _units = new()
        {
            [UnitTypeId.Feet] = ("length", 1, "'"), [UnitTypeId.Inches] = ("length", 12, "\""),
            [UnitTypeId.FeetFractionalInches] = ("length", 1, "'"), [UnitTypeId.FractionalInches] = ("length", 12, "\""),
            [UnitTypeId.Meters] = ("length", 0.3048, "m"), [UnitTypeId.Decimeters] = ("length", 3.048, "dm"),
            [UnitTypeId.Centimeters] = ("length", 30.48, "cm"), [UnitTypeId.Millimeters] = ("length", 304.8, "mm"),
            [UnitTypeId.MetersCentimeters] = ("length", 0.3048, "m"), [UnitTypeId.UsSurveyFeet] = ("length", 0.999998, "USft"),
            [UnitTypeId.SquareFeet] = ("area", 1, "ft²"), [UnitTypeId.SquareInches] = ("area", 144, "in²"),
            [UnitTypeId.SquareMeters] = ("area", 0.09290304, "m²"), [UnitTypeId.SquareCentimeters] = ("area", 929.0304, "cm²"),
            [UnitTypeId.SquareMillimeters] = ("area", 92903.04, "mm²"), [UnitTypeId.Acres] = ("area", 1 / 43560.0, "acres"),
            [UnitTypeId.Hectares] = ("area", 0.09290304 / 10000, "ha"),
            [UnitTypeId.CubicFeet] = ("volume", 1, "ft³"), [UnitTypeId.CubicInches] = ("volume", 1728, "in³"),
            [UnitTypeId.CubicMeters] = ("volume", 0.028316846592, "m³"), [UnitTypeId.CubicCentimeters] = ("volume", 28316.846592, "cm³"),
            [UnitTypeId.CubicMillimeters] = ("volume", 28316846.592, "mm³"), [UnitTypeId.Liters] = ("volume", 28.316846592, "L"),
            [UnitTypeId.UsGallons] = ("volume", 7.480519480519, "gal"), [UnitTypeId.CubicYards] = ("volume", 1 / 27.0, "CY"),
            [UnitTypeId.Radians] = ("angle", 1, "rad"), [UnitTypeId.Degrees] = ("angle", 180 / Math.PI, "°"),
            [UnitTypeId.DegreesMinutes] = ("angle", 180 / Math.PI, "°"), [UnitTypeId.Gradians] = ("angle", 200 / Math.PI, "grad"),
            [UnitTypeId.Percentage] = ("slope", 100, "%"), [UnitTypeId.PerMille] = ("slope", 1000, "‰"),
            [UnitTypeId.Seconds] = ("time", 1, "s"), [UnitTypeId.Milliseconds] = ("time", 1000, "ms"),
            [UnitTypeId.Minutes] = ("time", 1 / 60.0, "min"), [UnitTypeId.Hours] = ("time", 1 / 3600.0, "h"),
            [UnitTypeId.Kilograms] = ("mass", 1, "kg"), [UnitTypeId.Tonnes] = ("mass", 0.001, "t"), [UnitTypeId.PoundsMass] = ("mass", 2.2046226218, "lb"),
            [UnitTypeId.General] = ("number", 1, ""), [UnitTypeId.Fixed] = ("number", 1, ""), [UnitTypeId.Currency] = ("currency", 1, ""),
        };

        private static readonly Dictionary<ForgeTypeId, string> _specKinds = new()
        {
            [SpecTypeId.Length] = "length", [SpecTypeId.SheetLength] = "length", [SpecTypeId.DecimalSheetLength] = "length",
            [SpecTypeId.Displacement] = "length", [SpecTypeId.BarDiameter] = "length", [SpecTypeId.CrackWidth] = "length",
            [SpecTypeId.ReinforcementCover] = "length", [SpecTypeId.ReinforcementLength] = "length", [SpecTypeId.ReinforcementSpacing] = "length",
            [SpecTypeId.SectionDimension] = "length", [SpecTypeId.WireDiameter] = "length", [SpecTypeId.PipeSize] = "length",
            [SpecTypeId.DuctSize] = "length", [SpecTypeId.ConduitSize] = "length", [SpecTypeId.CableTraySize] = "length",
            [SpecTypeId.PipeDimension] = "length", [SpecTypeId.DuctInsulationThickness] = "length", [SpecTypeId.DuctLiningThickness] = "length",
            [SpecTypeId.PipeInsulationThickness] = "length", [SpecTypeId.HvacRoughness] = "length", [SpecTypeId.PipingRoughness] = "length",
            [SpecTypeId.Stationing] = "length",
            [SpecTypeId.Area] = "area", [SpecTypeId.SectionArea] = "area", [SpecTypeId.ReinforcementArea] = "area", [SpecTypeId.CrossSection] = "area",
            [SpecTypeId.Volume] = "volume", [SpecTypeId.ReinforcementVolume] = "volume", [SpecTypeId.PipingVolume] = "volume",
            [SpecTypeId.Angle] = "angle", [SpecTypeId.Rotation] = "angle", [SpecTypeId.SiteAngle] = "angle",
            [SpecTypeId.Slope] = "slope", [SpecTypeId.HvacSlope] = "slope", [SpecTypeId.PipingSlope] = "slope",
            [SpecTypeId.Time] = "time", [SpecTypeId.Period] = "time",
            [SpecTypeId.Mass] = "mass", [SpecTypeId.PipingMass] = "mass",
            [SpecTypeId.Number] = "number", [SpecTypeId.Currency] = "currency",
        };

        internal static (string Kind, double Factor, string Symbol) Describe(ForgeTypeId unit) =>
            _units.TryGetValue(unit, out var d) ? d : throw new Autodesk.Revit.Exceptions.ArgumentException($"The Revit stand-in has no conversion for the unit '{unit}'.");

        internal static string SpecKind(ForgeTypeId spec) => _specKinds.TryGetValue(spec, out var k) ? k : null;

        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId) => value * Describe(unitTypeId).Factor;
        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId) => value / Describe(unitTypeId).Factor;

        public static double Convert(double value, ForgeTypeId currentUnitTypeId, ForgeTypeId desiredUnitTypeId)
        {
            var from = Describe(currentUnitTypeId); var to = Describe(desiredUnitTypeId);
            if (from.Kind != to.Kind) throw new Autodesk.Revit.Exceptions.ArgumentException("The units are of different kinds.");
            return value / from.Factor * to.Factor;
        }

        public static bool IsUnit(ForgeTypeId forgeTypeId) => UnitTypeId.All.Contains(forgeTypeId);
        public static bool IsMeasurableSpec(ForgeTypeId forgeTypeId) => SpecTypeId.Measurable.Contains(forgeTypeId);
        public static IList<ForgeTypeId> GetAllMeasurableSpecs() => SpecTypeId.Measurable.ToList();

        public static bool IsValidUnit(ForgeTypeId specTypeId, ForgeTypeId unitTypeId) =>
            SpecKind(specTypeId) is { } kind && _units.TryGetValue(unitTypeId, out var u) && u.Kind == kind;

        public static IList<ForgeTypeId> GetValidUnits(ForgeTypeId specTypeId) =>
            _units.Where(u => u.Value.Kind == SpecKind(specTypeId)).Select(u => u.Key).ToList();

        /// <summary>The discipline group of a spec, from its name.</summary>
        public static UnitGroup GetUnitGroup(ForgeTypeId specTypeId)
        {
            if (!IsMeasurableSpec(specTypeId)) throw new Autodesk.Revit.Exceptions.ArgumentException("The spec is not measurable.");
            var name = specTypeId.TypeId.Substring(specTypeId.TypeId.IndexOf(':') + 1);
            bool Any(params string[] parts) => parts.Any(p => name.StartsWith(p, StringComparison.Ordinal));
            if (Any("Hvac", "Air", "Duct", "Cooling", "Heating", "HeatGain", "AreaDividedBy")) return UnitGroup.HVAC;
            if (Any("Piping", "Pipe", "Flow")) return UnitGroup.Piping;
            if (Any("Electrical", "Current", "Wattage", "Cable", "Conduit", "Wire", "Illuminance", "Lumin", "ApparentPower", "ColorTemperature", "Efficacy", "DemandFactor", "Power")) return UnitGroup.Electrical;
            if (Any("Energy", "HeatTransfer", "Thermal", "SpecificHeat", "Permeability")) return UnitGroup.Energy;
            if (Any("Stationing")) return UnitGroup.Infrastructure;
            if (Any("Force", "LinearForce", "AreaForce", "Moment", "Stress", "Reinforcement", "Bar", "Section", "Weight", "UnitWeight", "Mass", "CrackWidth", "Displacement", "Period", "Pulsation", "Structural", "Acceleration", "WarpingConstant", "SurfaceAreaPerUnitLength", "LinearMoment")) return UnitGroup.Structural;
            return UnitGroup.Common;
        }
    }

    public class FormatOptions
    {
        private ForgeTypeId _unitTypeId;

        public FormatOptions() { UseDefault = true; }
        public FormatOptions(ForgeTypeId unitTypeId) { _unitTypeId = unitTypeId; }
        public FormatOptions(ForgeTypeId unitTypeId, ForgeTypeId symbolTypeId) : this(unitTypeId) { }
        public FormatOptions(FormatOptions other) { _unitTypeId = other._unitTypeId; Accuracy = other.Accuracy; UseDefault = other.UseDefault; SuppressLeadingZeros = other.SuppressLeadingZeros; SuppressTrailingZeros = other.SuppressTrailingZeros; }

        public bool UseDefault { get; set; }
        public double Accuracy { get; set; } = 0.01;
        public bool SuppressLeadingZeros { get; set; }
        public bool SuppressTrailingZeros { get; set; }

        public ForgeTypeId GetUnitTypeId() => _unitTypeId;
        public void SetUnitTypeId(ForgeTypeId unitTypeId) { _unitTypeId = unitTypeId; UseDefault = false; }

        /// <summary>Leading zeros can be suppressed for decimal units only.</summary>
        public bool CanSuppressLeadingZeros() => _unitTypeId is not null && _unitTypeId != UnitTypeId.FeetFractionalInches && _unitTypeId != UnitTypeId.FractionalInches;
        public bool CanSuppressTrailingZeros() => CanSuppressLeadingZeros();
    }

    public class FormatValueOptions
    {
        private FormatOptions _formatOptions;
        public bool AppendUnitSymbol { get; set; }
        public bool UseDefault => _formatOptions is null;
        public FormatOptions GetFormatOptions() => _formatOptions ?? new FormatOptions();
        public void SetFormatOptions(FormatOptions formatOptions) => _formatOptions = formatOptions;
    }

    public class ValueParsingOptions
    {
        private FormatOptions _formatOptions;
        public FormatOptions GetFormatOptions() => _formatOptions ?? new FormatOptions();
        public void SetFormatOptions(FormatOptions formatOptions) => _formatOptions = formatOptions;
    }

    public class Units
    {
        private readonly UnitSystem _unitSystem;
        private readonly Dictionary<ForgeTypeId, FormatOptions> _options = new();

        public Units(UnitSystem unitSystem) { _unitSystem = unitSystem; }

        /// <summary>
        /// The options of a spec, which the callers change in place: set ones, else the unit system's
        /// default unit for its kind.
        /// </summary>
        public FormatOptions GetFormatOptions(ForgeTypeId specTypeId)
        {
            if (!_options.TryGetValue(specTypeId, out var o)) _options[specTypeId] = o = DefaultFormatOptions(specTypeId);
            return o;
        }

        private FormatOptions DefaultFormatOptions(ForgeTypeId specTypeId)
        {
            var metric = _unitSystem == UnitSystem.Metric;
            var unit = UnitUtils.SpecKind(specTypeId) switch
            {
                "length" => metric ? UnitTypeId.Millimeters : UnitTypeId.Feet,
                "area" => metric ? UnitTypeId.SquareMeters : UnitTypeId.SquareFeet,
                "volume" => metric ? UnitTypeId.CubicMeters : UnitTypeId.CubicFeet,
                "angle" => UnitTypeId.Degrees,
                "slope" => UnitTypeId.Percentage,
                "time" => UnitTypeId.Seconds,
                "mass" => metric ? UnitTypeId.Kilograms : UnitTypeId.PoundsMass,
                "currency" => UnitTypeId.Currency,
                _ => UnitTypeId.General,
            };
            return new FormatOptions(unit) { Accuracy = unit == UnitTypeId.Millimeters ? 1 : 0.01 };
        }

        public void SetFormatOptions(ForgeTypeId specTypeId, FormatOptions options)
        {
            if (!options.UseDefault && !UnitUtils.IsValidUnit(specTypeId, options.GetUnitTypeId()) && options.GetUnitTypeId() != UnitTypeId.General)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The unit is not valid for the spec.");
            _options[specTypeId] = options;
        }
    }

    public static class UnitFormatUtils
    {
        public static string Format(Units units, ForgeTypeId specTypeId, double value, bool forEditing) =>
            Format(units, specTypeId, value, forEditing, new FormatValueOptions());

        public static string Format(Units units, ForgeTypeId specTypeId, double value, bool forEditing, FormatValueOptions options)
        {
            var format = options.UseDefault ? units.GetFormatOptions(specTypeId) : options.GetFormatOptions();
            if (format.UseDefault || format.GetUnitTypeId() is null) format = new FormatOptions(units.GetFormatOptions(specTypeId)) { Accuracy = format.Accuracy };
            var unit = format.GetUnitTypeId();
            var display = UnitUtils.ConvertFromInternalUnits(value, unit);
            var accuracy = format.Accuracy > 0 ? format.Accuracy : 0.01;
            var rounded = Math.Round(display / accuracy) * accuracy;
            var decimals = Math.Max(0, (int)Math.Ceiling(-Math.Log10(accuracy) - 1e-9));
            var text = rounded.ToString("F" + decimals, CultureInfo.InvariantCulture);
            if (format.SuppressTrailingZeros && text.Contains('.')) text = text.TrimEnd('0').TrimEnd('.');
            if (format.SuppressLeadingZeros && text.StartsWith("0.")) text = text.Substring(1);
            var symbol = UnitUtils.Describe(unit).Symbol;
            return options.AppendUnitSymbol && symbol.Length > 0 && !forEditing ? text + (symbol.Length > 1 ? " " : "") + symbol : text;
        }

        public static bool TryParse(Units units, ForgeTypeId specTypeId, string stringToParse, out double value) =>
            TryParse(units, specTypeId, stringToParse, new ValueParsingOptions(), out value, out _);

        public static bool TryParse(Units units, ForgeTypeId specTypeId, string stringToParse, out double value, out string message) =>
            TryParse(units, specTypeId, stringToParse, new ValueParsingOptions(), out value, out message);

        public static bool TryParse(Units units, ForgeTypeId specTypeId, string stringToParse, ValueParsingOptions options, out double value) =>
            TryParse(units, specTypeId, stringToParse, options, out value, out _);

        /// <summary>Parses a number, optionally followed by a unit symbol of the spec's kind, into internal units.</summary>
        public static bool TryParse(Units units, ForgeTypeId specTypeId, string stringToParse, ValueParsingOptions options, out double value, out string message)
        {
            value = 0; message = string.Empty;
            var text = (stringToParse ?? string.Empty).Trim();
            var unit = units.GetFormatOptions(specTypeId).GetUnitTypeId();
            var kind = UnitUtils.SpecKind(specTypeId);
            var withSymbol = UnitUtils.GetValidUnits(specTypeId)
                .Select(u => (Unit: u, Symbol: UnitUtils.Describe(u).Symbol))
                .Where(u => u.Symbol.Length > 0 && text.EndsWith(u.Symbol, StringComparison.Ordinal))
                .OrderByDescending(u => u.Symbol.Length).FirstOrDefault();
            if (withSymbol.Unit is not null)
            {
                unit = withSymbol.Unit;
                text = text.Substring(0, text.Length - withSymbol.Symbol.Length).Trim();
            }
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                message = "The value is not a number.";
                return false;
            }
            value = kind is null && unit == UnitTypeId.General ? number : UnitUtils.ConvertToInternalUnits(number, unit);
            return true;
        }
    }
}
