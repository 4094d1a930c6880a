using System;

namespace Ixsato.Core.Extensions;

public static class DoubleExtension
{
    /// <summary>
    /// Vérifie si les deux éléments sont égaux
    /// </summary>
    /// <param name="left">nombre de gauche</param>
    /// <param name="right">nombre de droite</param>
    /// <param name="tolerance">interval</param>
    /// <returns>vrai si égal sinon faux</returns>
    public static bool IsEqualTo(this double left, double right, double tolerance = 10E-9)
        => Math.Abs(left - right) < tolerance;

    /// <summary>
    /// Vérifie si la valeur du nombre double est égale à 0
    /// </summary>
    public static bool IsZero(this double value, double tolerance = 10E-9)
        => IsEqualTo(value, 0.0, tolerance);

    /// <summary>
    /// Vérifie si le premier élément est supérieur au second
    /// </summary>
    /// <param name="left">nombre de gauche</param>
    /// <param name="right">nombre de droite</param>
    /// <param name="tolerance">interval</param>
    /// <returns>vrai si supérieur sinon faux</returns>
    public static bool IsGreater(this double left, double right, double tolerance = 10E-9)
        => right < left && !IsEqualTo(left, right, tolerance);

    /// <summary>
    /// Vérifie si le premier élément est supérieur ou égal au second
    /// </summary>
    /// <param name="left">nombre de gauche</param>
    /// <param name="right">nombre de droite</param>
    /// <param name="tolerance">interval</param>
    /// <returns>vrai si supérieur ou égal sinon faux</returns>
    public static bool IsGreaterOrEqual(this double left, double right, double tolerance = 10E-9)
        => right < left || IsEqualTo(left, right, tolerance);

    /// <summary>
    /// Vérifie si le premier élément est infèrieur au second
    /// </summary>
    /// <param name="left">nombre de gauche</param>
    /// <param name="right">nombre de droite</param>
    /// <param name="tolerance">interval</param>
    /// <returns>vrai si inférieur sinon faux</returns>
    public static bool IsLess(this double left, double right, double tolerance = 10E-9)
        => left < right && !IsEqualTo(left, right, tolerance);

    /// <summary>
    /// Vérifie si le premier élément est infèrieur ou égal au second
    /// </summary>
    /// <param name="left">nombre de gauche</param>
    /// <param name="right">nombre de droite</param>
    /// <param name="tolerance">interval</param>
    /// <returns>vrai si inférieur ou égal sinon faux</returns>
    public static bool IsLessOrEqual(this double left, double right, double tolerance = 10E-9)
        => left < right || IsEqualTo(left, right, tolerance);
}
