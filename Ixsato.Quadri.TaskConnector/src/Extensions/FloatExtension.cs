/*
 * Compares floats with an absolute tolerance instead of exact equality; every method reduces to
 * IsEqualTo, which treats values less than the tolerance apart as equal.
 */
using System;

namespace Ixsato.Quadri.TaskConnector.Extensions
{
    public static class FloatExtension
    {
        /// <summary>
        /// Absolute, not relative: once both values are 8 or more in magnitude, distinct floats are
        /// more than this apart, so only exactly equal values compare equal there.
        /// </summary>
        private const float DEFAULT_TELERANCE = 8e-7f;

        public static bool IsEqualTo(this float left, float right, float tolerance = DEFAULT_TELERANCE) => (Math.Abs(left - right) < tolerance);

        public static bool IsZero(this float value, float tolerance = DEFAULT_TELERANCE) => IsEqualTo(value, 0f, tolerance);

        /// <summary>
        /// Strict forms exclude the tolerance band and the OrEqual forms include it, so two values
        /// within tolerance are neither greater nor less than each other.
        /// </summary>
        public static bool IsGreater(this float left, float right, float tolerance = DEFAULT_TELERANCE) => (right < left && !IsEqualTo(left, right, tolerance));

        public static bool IsGreaterOrEqual(this float left, float right, float tolerance = DEFAULT_TELERANCE) => (right < left || IsEqualTo(left, right, tolerance));

        public static bool IsLess(this float left, float right, float tolerance = DEFAULT_TELERANCE) => (left < right && !IsEqualTo(left, right, tolerance));

        public static bool IsLessOrEqual(this float left, float right, float tolerance = DEFAULT_TELERANCE) => (left < right || IsEqualTo(left, right, tolerance));
    }
}
