using System;

namespace Ixsato.Core.Helpers;

public static class RandomHelper
{
    /// <summary>
    /// A new Random is created per call; calls in quick succession therefore use independent
    /// generators.
    /// </summary>
    public static double NextDouble(double minValue, double maxValue)
    {
        return NextDouble(new Random(), minValue: minValue, maxValue: maxValue);
    }

    /// <summary>
    /// Génère un nombre double selon la variation min / max donnée
    /// </summary>
    public static double NextDouble(this Random random, double minValue, double maxValue)
    {
        // Scales the [0,1) sample to [minValue, maxValue): for 2 and 5, a sample of 0.5 gives 3.5.
        return random.NextDouble() * (maxValue - minValue) + minValue;
    }

    public static int NextInt(int minValue, int maxValue)
    {
        return NextInt(new Random(), minValue: minValue, maxValue: maxValue);
    }
  
    /// <summary>
    /// Génère un entier selon la variation min / max donnée
    /// </summary>
    public static int NextInt(this Random random, int minValue, int maxValue)
    {
        // Widening each bound by half a unit before rounding gives the end values a full unit of
        // width: for 1..3 the range is [0.5, 3.5), and rounding maps 0.5..1.5 to 1.
        int value = Convert.ToInt32(Math.Round(random.NextDouble(Convert.ToDouble(minValue - .5), Convert.ToDouble(maxValue + .5))));
        // Clamping covers rounding at the half-unit edges, which could land one outside the range.
        if (value < minValue)
            value = minValue;
        else if (maxValue < value)
            value = maxValue;
        return value;
    }
}
