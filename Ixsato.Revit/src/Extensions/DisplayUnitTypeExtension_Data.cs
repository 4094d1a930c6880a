using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions
{
    public static class DisplayUnitTypeExtension_Data
    {
        private static readonly object _staticSyncLock = new object();

        private static IReadOnlyList<KeyValuePair<DB.DisplayUnitType, ForgeTypeId>> _displayUnitTypeLink =
            new List<KeyValuePair<DB.DisplayUnitType, ForgeTypeId>>
            {
#if R20 || R21
#else
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_1_RATIO, UnitTypeId.OneToRatio)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_ACRES, UnitTypeId.Acres)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_AMPERES, UnitTypeId.Amperes)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_ATMOSPHERES, UnitTypeId.Atmospheres)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BARS, UnitTypeId.Bars)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BRITISH_THERMAL_UNIT_PER_FAHRENHEIT, UnitTypeId.BritishThermalUnitsPerDegreeFahrenheit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BRITISH_THERMAL_UNITS, UnitTypeId.BritishThermalUnits)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BRITISH_THERMAL_UNITS_PER_HOUR, UnitTypeId.BritishThermalUnitsPerHour)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BRITISH_THERMAL_UNITS_PER_HOUR_CUBIC_FOOT, UnitTypeId.BritishThermalUnitsPerHourCubicFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BRITISH_THERMAL_UNITS_PER_HOUR_FOOT_FAHRENHEIT, UnitTypeId.BritishThermalUnitsPerHourFootDegreeFahrenheit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BRITISH_THERMAL_UNITS_PER_HOUR_SQUARE_FOOT, UnitTypeId.BritishThermalUnitsPerHourSquareFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BRITISH_THERMAL_UNITS_PER_HOUR_SQUARE_FOOT_FAHRENHEIT, UnitTypeId.BritishThermalUnitsPerHourSquareFootDegreeFahrenheit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BRITISH_THERMAL_UNITS_PER_POUND, UnitTypeId.BritishThermalUnitsPerPound)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BRITISH_THERMAL_UNITS_PER_POUND_FAHRENHEIT, UnitTypeId.BritishThermalUnitsPerPoundDegreeFahrenheit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_BRITISH_THERMAL_UNITS_PER_SECOND, UnitTypeId.BritishThermalUnitsPerSecond)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CALORIES, UnitTypeId.Calories)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CALORIES_PER_SECOND, UnitTypeId.CaloriesPerSecond)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CANDELAS, UnitTypeId.Candelas)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CANDELAS_PER_SQUARE_METER, UnitTypeId.CandelasPerSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CANDLEPOWER, null)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CELSIUS, UnitTypeId.Celsius)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CELSIUS_DIFFERENCE, UnitTypeId.CelsiusInterval)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CENTIMETERS, UnitTypeId.Centimeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CENTIMETERS_PER_MINUTE, UnitTypeId.CentimetersPerMinute)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CENTIMETERS_TO_THE_FOURTH_POWER, UnitTypeId.CentimetersToTheFourthPower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CENTIMETERS_TO_THE_SIXTH_POWER, UnitTypeId.CentimetersToTheSixthPower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CENTIPOISES, UnitTypeId.Centipoises)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_CENTIMETERS, UnitTypeId.CubicCentimeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_FEET, UnitTypeId.CubicFeet)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_FEET_PER_HOUR, UnitTypeId.CubicFeetPerHour)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_FEET_PER_KIP, UnitTypeId.CubicFeetPerKip)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_FEET_PER_MINUTE, UnitTypeId.CubicFeetPerMinute)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_FEET_PER_MINUTE_CUBIC_FOOT, UnitTypeId.CubicFeetPerMinuteCubicFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_FEET_PER_MINUTE_SQUARE_FOOT, UnitTypeId.CubicFeetPerMinuteSquareFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_FEET_PER_MINUTE_TON_OF_REFRIGERATION, UnitTypeId.CubicFeetPerMinuteTonOfRefrigeration)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_INCHES, UnitTypeId.CubicInches)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_METERS, UnitTypeId.CubicMeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_METERS_PER_HOUR, UnitTypeId.CubicMetersPerHour)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_METERS_PER_KILONEWTON, UnitTypeId.CubicMetersPerKilonewton)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_METERS_PER_SECOND, UnitTypeId.CubicMetersPerSecond)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_MILLIMETERS, UnitTypeId.CubicMillimeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUBIC_YARDS, UnitTypeId.CubicYards)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CURRENCY, UnitTypeId.Currency)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CUSTOM, UnitTypeId.Custom)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_CYCLES_PER_SECOND, UnitTypeId.CyclesPerSecond)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DECANEWTON_METERS, UnitTypeId.DekanewtonMeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DECANEWTON_METERS_PER_METER, UnitTypeId.DekanewtonMetersPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DECANEWTONS, UnitTypeId.Dekanewtons)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DECANEWTONS_PER_METER, UnitTypeId.DekanewtonsPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DECANEWTONS_PER_SQUARE_METER, UnitTypeId.DekanewtonsPerSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DECIMAL_DEGREES, UnitTypeId.Degrees)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DECIMAL_FEET, UnitTypeId.Feet)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DECIMAL_INCHES, UnitTypeId.Inches)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DECIMAL_US_SURVEY_FEET, UnitTypeId.UsSurveyFeet)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DECIMETERS, UnitTypeId.Decimeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_DEGREES_AND_MINUTES, UnitTypeId.DegreesMinutes)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FAHRENHEIT, UnitTypeId.Fahrenheit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FAHRENHEIT_DIFFERENCE, UnitTypeId.FahrenheitInterval)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FEET_FRACTIONAL_INCHES, UnitTypeId.FeetFractionalInches)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FEET_OF_WATER, UnitTypeId.FeetOfWater39_2DegreesFahrenheit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FEET_OF_WATER_PER_100FT, UnitTypeId.FeetOfWater39_2DegreesFahrenheitPer100Feet)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FEET_PER_KIP, UnitTypeId.FeetPerKip)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FEET_PER_MINUTE, UnitTypeId.FeetPerMinute)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FEET_PER_SECOND, UnitTypeId.FeetPerSecond)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FEET_PER_SECOND_SQUARED, UnitTypeId.FeetPerSecondSquared)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FEET_TO_THE_FOURTH_POWER, UnitTypeId.FeetToTheFourthPower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FEET_TO_THE_SIXTH_POWER, UnitTypeId.FeetToTheSixthPower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FIXED, UnitTypeId.Fixed)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FOOTCANDLES, UnitTypeId.Footcandles)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FOOTLAMBERTS, UnitTypeId.Footlamberts)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_FRACTIONAL_INCHES, UnitTypeId.FractionalInches)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_GALLONS_US, UnitTypeId.UsGallons)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_GALLONS_US_PER_HOUR, UnitTypeId.UsGallonsPerHour)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_GALLONS_US_PER_MINUTE, UnitTypeId.UsGallonsPerMinute)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_GENERAL, UnitTypeId.General)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_GRADS, UnitTypeId.Gradians)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_GRAINS_PER_HOUR_SQUARE_FOOT_INCH_MERCURY, UnitTypeId.GrainsPerHourSquareFootInchMercury)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_HECTARES, UnitTypeId.Hectares)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_HERTZ, UnitTypeId.Hertz)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_HORSEPOWER, UnitTypeId.Horsepower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_HOUR_SQUARE_FOOT_FAHRENHEIT_PER_BRITISH_THERMAL_UNIT, UnitTypeId.HourSquareFootDegreesFahrenheitPerBritishThermalUnit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_HOURS, UnitTypeId.Hours)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_INCHES_OF_MERCURY, UnitTypeId.InchesOfMercury32DegreesFahrenheit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_INCHES_OF_WATER, UnitTypeId.InchesOfWater60DegreesFahrenheit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_INCHES_OF_WATER_PER_100FT, UnitTypeId.InchesOfWater60DegreesFahrenheitPer100Feet)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_INCHES_PER_SECOND_SQUARED, UnitTypeId.InchesPerSecondSquared)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_INCHES_TO_THE_FOURTH_POWER, UnitTypeId.InchesToTheFourthPower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_INCHES_TO_THE_SIXTH_POWER, UnitTypeId.InchesToTheSixthPower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_INV_CELSIUS, UnitTypeId.InverseDegreesCelsius)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_INV_FAHRENHEIT, UnitTypeId.InverseDegreesFahrenheit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_INV_KILONEWTONS, UnitTypeId.InverseKilonewtons)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_INV_KIPS, UnitTypeId.InverseKips)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_JOULES, UnitTypeId.Joules)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_JOULES_PER_GRAM, UnitTypeId.JoulesPerGram)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_JOULES_PER_GRAM_CELSIUS, UnitTypeId.JoulesPerGramDegreeCelsius)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_JOULES_PER_KELVIN, UnitTypeId.JoulesPerKelvin)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_JOULES_PER_KILOGRAM_CELSIUS, UnitTypeId.JoulesPerKilogramDegreeCelsius)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KELVIN, UnitTypeId.Kelvin)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KELVIN_DIFFERENCE, UnitTypeId.KelvinInterval)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOAMPERES, UnitTypeId.Kiloamperes)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOCALORIES, UnitTypeId.Kilocalories)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOCALORIES_PER_SECOND, UnitTypeId.KilocaloriesPerSecond)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOGRAM_FORCE_METERS, UnitTypeId.KilogramForceMeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOGRAM_FORCE_METERS_PER_METER, UnitTypeId.KilogramForceMetersPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOGRAMS_FORCE, UnitTypeId.KilogramsForce)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOGRAMS_FORCE_PER_METER, UnitTypeId.KilogramsForcePerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOGRAMS_FORCE_PER_SQUARE_METER, UnitTypeId.KilogramsForcePerSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOGRAMS_MASS, UnitTypeId.Kilograms)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOGRAMS_MASS_PER_METER, UnitTypeId.KilogramsPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOGRAMS_MASS_PER_SQUARE_METER, UnitTypeId.KilogramsPerSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOGRAMS_PER_CUBIC_METER, UnitTypeId.KilogramsPerCubicMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOJOULES, UnitTypeId.Kilojoules)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOJOULES_PER_KELVIN, UnitTypeId.KilojoulesPerKelvin)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOMETERS_PER_HOUR, UnitTypeId.KilometersPerHour)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOMETERS_PER_SECOND_SQUARED, UnitTypeId.KilometersPerSecondSquared)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILONEWTON_METERS, UnitTypeId.KilonewtonMeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILONEWTON_METERS_PER_DEGREE, UnitTypeId.KilonewtonMetersPerDegree)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILONEWTON_METERS_PER_DEGREE_PER_METER, UnitTypeId.KilonewtonMetersPerDegreePerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILONEWTON_METERS_PER_METER, UnitTypeId.KilonewtonMetersPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILONEWTONS, UnitTypeId.Kilonewtons)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILONEWTONS_PER_CUBIC_METER, UnitTypeId.KilonewtonsPerCubicMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILONEWTONS_PER_METER, UnitTypeId.KilonewtonsPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILONEWTONS_PER_SQUARE_CENTIMETER, UnitTypeId.KilonewtonsPerSquareCentimeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILONEWTONS_PER_SQUARE_METER, UnitTypeId.KilonewtonsPerSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILONEWTONS_PER_SQUARE_MILLIMETER, UnitTypeId.KilonewtonsPerSquareMillimeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOPASCALS, UnitTypeId.Kilopascals)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOVOLT_AMPERES, UnitTypeId.KilovoltAmperes)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOVOLTS, UnitTypeId.Kilovolts)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOWATT_HOURS, UnitTypeId.KilowattHours)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KILOWATTS, UnitTypeId.Kilowatts)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIP_FEET, UnitTypeId.KipFeet)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIP_FEET_PER_DEGREE, UnitTypeId.KipFeetPerDegree)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIP_FEET_PER_DEGREE_PER_FOOT, UnitTypeId.KipFeetPerDegreePerFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIP_FEET_PER_FOOT, UnitTypeId.KipFeetPerFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIPS, UnitTypeId.Kips)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIPS_PER_CUBIC_FOOT, UnitTypeId.KipsPerCubicFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIPS_PER_CUBIC_INCH, UnitTypeId.KipsPerCubicInch)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIPS_PER_FOOT, UnitTypeId.KipsPerFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIPS_PER_INCH, UnitTypeId.KipsPerInch)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIPS_PER_SQUARE_FOOT, UnitTypeId.KipsPerSquareFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_KIPS_PER_SQUARE_INCH, UnitTypeId.KipsPerSquareInch)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_LITERS, UnitTypeId.Liters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_LITERS_PER_HOUR, UnitTypeId.LitersPerHour)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_LITERS_PER_MINUTE, UnitTypeId.LitersPerMinute)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_LITERS_PER_SECOND, UnitTypeId.LitersPerSecond)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_LITERS_PER_SECOND_CUBIC_METER, UnitTypeId.LitersPerSecondCubicMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_LITERS_PER_SECOND_KILOWATTS, UnitTypeId.LitersPerSecondKilowatt)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_LITERS_PER_SECOND_SQUARE_METER, UnitTypeId.LitersPerSecondSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_LUMENS, UnitTypeId.Lumens)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_LUMENS_PER_WATT, UnitTypeId.LumensPerWatt)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_LUX, UnitTypeId.Lux)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MEGANEWTON_METERS, UnitTypeId.MeganewtonMeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MEGANEWTON_METERS_PER_METER, UnitTypeId.MeganewtonMetersPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MEGANEWTONS, UnitTypeId.Meganewtons)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MEGANEWTONS_PER_METER, UnitTypeId.MeganewtonsPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MEGANEWTONS_PER_SQUARE_METER, UnitTypeId.MeganewtonsPerSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MEGAPASCALS, UnitTypeId.Megapascals)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_METERS, UnitTypeId.Meters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_METERS_CENTIMETERS, UnitTypeId.MetersCentimeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_METERS_PER_KILONEWTON, UnitTypeId.MetersPerKilonewton)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_METERS_PER_SECOND, UnitTypeId.MetersPerSecond)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_METERS_PER_SECOND_SQUARED, UnitTypeId.MetersPerSecondSquared)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_METERS_TO_THE_FOURTH_POWER, UnitTypeId.MetersToTheFourthPower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_METERS_TO_THE_SIXTH_POWER, UnitTypeId.MetersToTheSixthPower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MICROINCHES_PER_INCH_FAHRENHEIT, UnitTypeId.MicroinchesPerInchDegreeFahrenheit)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MICROMETERS_PER_METER_CELSIUS, UnitTypeId.MicrometersPerMeterDegreeCelsius)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MILES_PER_HOUR, UnitTypeId.MilesPerHour)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MILES_PER_SECOND_SQUARED, UnitTypeId.MilesPerSecondSquared)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MILISECONDS, UnitTypeId.Milliseconds)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MILLIAMPERES, UnitTypeId.Milliamperes)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MILLIMETERS, UnitTypeId.Millimeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MILLIMETERS_OF_MERCURY, UnitTypeId.MillimetersOfMercury)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MILLIMETERS_TO_THE_FOURTH_POWER, UnitTypeId.MillimetersToTheFourthPower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MILLIMETERS_TO_THE_SIXTH_POWER, UnitTypeId.MillimetersToTheSixthPower)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MILLIVOLTS, UnitTypeId.Millivolts)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_MINUTES, UnitTypeId.Minutes)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_NANOGRAMS_PER_PASCAL_SECOND_SQUARE_METER, UnitTypeId.NanogramsPerPascalSecondSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_NEWTON_METERS, UnitTypeId.NewtonMeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_NEWTON_METERS_PER_METER, UnitTypeId.NewtonMetersPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_NEWTONS, UnitTypeId.Newtons)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_NEWTONS_PER_METER, UnitTypeId.NewtonsPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_NEWTONS_PER_SQUARE_METER, UnitTypeId.NewtonsPerSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_NEWTONS_PER_SQUARE_MILLIMETER, UnitTypeId.NewtonsPerSquareMillimeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_OHM_METERS, UnitTypeId.OhmMeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_PASCAL_SECONDS, UnitTypeId.PascalSeconds)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_PASCALS, UnitTypeId.Pascals)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_PASCALS_PER_METER, UnitTypeId.PascalsPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_PER_MILLE, UnitTypeId.PerMille)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_PERCENTAGE, UnitTypeId.Percentage)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUND_FORCE_FEET, UnitTypeId.PoundForceFeet)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUND_FORCE_FEET_PER_FOOT, UnitTypeId.PoundForceFeetPerFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_FORCE, UnitTypeId.PoundsForce)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_FORCE_PER_CUBIC_FOOT, UnitTypeId.PoundsForcePerCubicFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_FORCE_PER_FOOT, UnitTypeId.PoundsForcePerFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_FORCE_PER_SQUARE_FOOT, UnitTypeId.PoundsForcePerSquareFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_FORCE_PER_SQUARE_INCH, UnitTypeId.PoundsForcePerSquareInch)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_MASS, UnitTypeId.PoundsMass)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_MASS_PER_CUBIC_FOOT, UnitTypeId.PoundsMassPerCubicFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_MASS_PER_CUBIC_INCH, UnitTypeId.PoundsMassPerCubicInch)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_MASS_PER_FOOT, UnitTypeId.PoundsMassPerFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_MASS_PER_FOOT_HOUR, UnitTypeId.PoundsMassPerFootHour)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_MASS_PER_FOOT_SECOND, UnitTypeId.PoundsMassPerFootSecond)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_POUNDS_MASS_PER_SQUARE_FOOT, UnitTypeId.PoundsMassPerSquareFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RADIANS, UnitTypeId.Radians)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RADIANS_PER_SECOND, UnitTypeId.RadiansPerSecond)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RANKINE, UnitTypeId.Rankine)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RANKINE_DIFFERENCE, UnitTypeId.RankineInterval)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RATIO_10, UnitTypeId.RatioTo10)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RATIO_12, UnitTypeId.RatioTo12)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RATIO_TO_1, UnitTypeId.RatioTo1)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RISE_OVER_10_FEET, UnitTypeId.RiseDividedBy10Feet)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RISE_OVER_120_INCHES, UnitTypeId.RiseDividedBy120Inches)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RISE_OVER_FOOT, UnitTypeId.RiseDividedBy1Foot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RISE_OVER_INCHES, UnitTypeId.RiseDividedBy12Inches)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_RISE_OVER_MMS, UnitTypeId.RiseDividedBy1000Millimeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SECONDS, UnitTypeId.Seconds)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SLOPE_DEGREES, UnitTypeId.SlopeDegrees)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_CENTIMETERS, UnitTypeId.SquareCentimeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_CENTIMETERS_PER_METER, UnitTypeId.SquareCentimetersPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_FEET, UnitTypeId.SquareFeet)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_FEET_PER_FOOT, UnitTypeId.SquareFeetPerFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_FEET_PER_KIP, UnitTypeId.SquareFeetPerKip)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_FEET_PER_THOUSAND_BRITISH_THERMAL_UNITS_PER_HOUR, UnitTypeId.SquareFeetPer1000BritishThermalUnitsPerHour)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_FEET_PER_TON_OF_REFRIGERATION, UnitTypeId.SquareFeetPerTonOfRefrigeration)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_INCHES, UnitTypeId.SquareInches)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_INCHES_PER_FOOT, UnitTypeId.SquareInchesPerFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_METER_KELVIN_PER_WATT, UnitTypeId.SquareMeterKelvinsPerWatt)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_METERS, UnitTypeId.SquareMeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_METERS_PER_KILONEWTON, UnitTypeId.SquareMetersPerKilonewton)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_METERS_PER_KILOWATTS, UnitTypeId.SquareMetersPerKilowatt)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_METERS_PER_METER, UnitTypeId.SquareMetersPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_MILLIMETERS, UnitTypeId.SquareMillimeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_SQUARE_MILLIMETERS_PER_METER, UnitTypeId.SquareMillimetersPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_STATIONING_FEET, UnitTypeId.StationingFeet)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_STATIONING_METERS, UnitTypeId.StationingMeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_THERMS, UnitTypeId.Therms)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_TON_OF_REFRIGERATION, UnitTypeId.TonsOfRefrigeration)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_TONNE_FORCE_METERS, UnitTypeId.TonneForceMeters)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_TONNE_FORCE_METERS_PER_METER, UnitTypeId.TonneForceMetersPerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_TONNES_FORCE, UnitTypeId.TonnesForce)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_TONNES_FORCE_PER_METER, UnitTypeId.TonnesForcePerMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_TONNES_FORCE_PER_SQUARE_METER, UnitTypeId.TonnesForcePerSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_TONNES_MASS, UnitTypeId.Tonnes)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_UNDEFINED, null)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_USTONNES_FORCE, UnitTypeId.UsTonnesForce)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_USTONNES_MASS, UnitTypeId.UsTonnesMass)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_VOLT_AMPERES, UnitTypeId.VoltAmperes)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_VOLTS, UnitTypeId.Volts)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_WATTS, UnitTypeId.Watts)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_WATTS_PER_CUBIC_FOOT, UnitTypeId.WattsPerCubicFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_WATTS_PER_CUBIC_METER, UnitTypeId.WattsPerCubicMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_WATTS_PER_METER_KELVIN, UnitTypeId.WattsPerMeterKelvin)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_WATTS_PER_SQUARE_FOOT, UnitTypeId.WattsPerSquareFoot)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_WATTS_PER_SQUARE_METER, UnitTypeId.WattsPerSquareMeter)},
                {new KeyValuePair<DB.DisplayUnitType, ForgeTypeId>(DB.DisplayUnitType.DUT_WATTS_PER_SQUARE_METER_KELVIN, UnitTypeId.WattsPerSquareMeterKelvin)},
#endif
            }.AsReadOnly();

        private static SortedDictionary<DB.DisplayUnitType, ForgeTypeId> _sortedInternalDisplayUnitType;

        private static SortedDictionary<DB.DisplayUnitType, ForgeTypeId> SortedInternalDisplayUnitType
        {
            get
            {
                if (_sortedInternalDisplayUnitType == null)
                {
                    lock (_staticSyncLock)
                    {
                        if (_sortedInternalDisplayUnitType == null)
                        {
                            _sortedInternalDisplayUnitType =
                                    new SortedDictionary<DB.DisplayUnitType, ForgeTypeId>(
                                                                                            _displayUnitTypeLink
                                                                                                .ToDictionary(kvp =>
                                                                                                                kvp
                                                                                                                    .Key,
                                                                                                              kvp =>
                                                                                                                kvp
                                                                                                                    .Value)
                                                                                         );
                        }
                    }
                }
                return _sortedInternalDisplayUnitType;
            }
        }

        private static SortedDictionary<ForgeTypeId, DB.DisplayUnitType> _sortedDisplayUnitType;

        private static SortedDictionary<ForgeTypeId, DB.DisplayUnitType> SortedDisplayUnitType
        {
            get
            {
                if (_sortedDisplayUnitType == null)
                {
                    lock (_staticSyncLock)
                    {
                        if (_sortedDisplayUnitType == null)
                        {
                            _sortedDisplayUnitType =
                                    new SortedDictionary<ForgeTypeId, DB.DisplayUnitType>(
                                                                                            _displayUnitTypeLink
                                                                                                .Where(kvp => kvp.Value != null)
                                                                                                .ToDictionary(
                                                                                                                                kvp =>
                                                                                                                                    kvp
                                                                                                                                        .Value,
                                                                                                                              kvp =>
                                                                                                                                    kvp
                                                                                                                                        .Key)
                                                                                         );
                        }
                    }
                }
                return _sortedDisplayUnitType;
            }
        }

        public static ForgeTypeId ToDisplayUnitType(this DB.DisplayUnitType internalDisplayUnitType)
        {
            return SortedInternalDisplayUnitType.TryGetValue(internalDisplayUnitType, out var displayUnitType)
                    ? displayUnitType
                    : null;
        }

        public static DB.DisplayUnitType ToInternalDisplayUnitType(this ForgeTypeId displayUnitType)
        {
            return SortedDisplayUnitType.TryGetValue(displayUnitType, out var internalDisplayUnitType)
                    ? internalDisplayUnitType
                    : DB.DisplayUnitType.DUT_UNDEFINED;
        }
    }
}
