/*
 * Extension methods on Revit elements and parameters. They fetch an element's type, owner view and
 * level, read geometry with configurable Options, find a parameter by name with optional
 * narrowing, set parameter values with retries, and build a placement Transform from an element's
 * location. The Try geometry helpers wrap the throwing calls and turn any exception into false
 * with a null out value. GetParameter throws ParameterNotFoundException whenever TryGetParameter
 * cannot isolate exactly one match. The SetValue overloads share one retry loop that throws only
 * after the last failed attempt.
 */
using System.Collections.Generic;
using System.Linq;
using Ixsato.Revit.Exceptions;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions
{
    public static partial class ElementExtension
    {
        public static ElementType GetElementType(this Element element)
        {
            return element.GetElementType<ElementType>();
        }

        /// <summary>
        /// The element's type as a T, or null when it has none or it is not a T.
        /// </summary>
        public static T GetElementType<T>(this Element element) where T : ElementType
        {
            // The `as` cast gives null both for an element with no type and for a type of another
            // class.
            return element.Document.GetElement(element.GetTypeId()) as T;
        }

        public static bool TryGetGeometry(this Element element, Options options, out GeometryElement geometryElement)
        {
            // A null result from get_Geometry still returns true; only an exception gives false.
            try
            {
                geometryElement = element.get_Geometry(options);
                return true;
            }
            catch
            {
                geometryElement = null;
                return false;
            }
        }

        public static bool TryGetGeometry(this Element element, out GeometryElement geometryElement, View view = null, ViewDetailLevel detailLevel = ViewDetailLevel.Fine, bool computeReferences = false, bool includeNonVisibleObjects = false)
        {
            try
            {
                // Same as the Options overload, but the Options are built by GetGeometry from the
                // separate arguments.
                geometryElement = element.GetGeometry(view, detailLevel, computeReferences, includeNonVisibleObjects);
                return true;
            }
            catch
            {
                geometryElement = null;
                return false;
            }
        }

        public static bool TryGetInstanceGeometry(this GeometryInstance geometryInstance, out GeometryElement geometryElement)
        {
            try
            {
                // Any exception from GetInstanceGeometry gives false with a null out value.
                geometryElement = geometryInstance.GetInstanceGeometry();
                return true;
            }
            catch
            {
                geometryElement = null;
                return false;
            }
        }

        public static GeometryElement GetGeometry(this Element element, View view = null, ViewDetailLevel detailLevel = ViewDetailLevel.Fine, bool computeReferences = false, bool includeNonVisibleObjects = false)
        {
            var options = new Options() { ComputeReferences = computeReferences, IncludeNonVisibleObjects = includeNonVisibleObjects, DetailLevel = detailLevel };
            // The view is assigned only when supplied, so Options.View stays unset otherwise.
            if (view != null) options.View = view;
            return element.get_Geometry(options);
        }

        public static View OwnerView(this Element element)
        {
            // A direct cast of the element behind OwnerViewId.
            return (View)element.Document.GetElement(element.OwnerViewId);
        }

        public static T OwnerView<T>(this Element element) where T : View
        {
            // The `as` cast gives null when the owner view is not a T.
            return element.OwnerView() as T;
        }

        /// <summary>
        /// A null element or an element without an owner view also gives null through the `?.`
        /// chain.
        /// </summary>
        public static ElementId OwnerViewLevelId(this Element element)
        {
            // An owner view with no associated level gives null.
            return element?.OwnerView()?.GenLevel?.Id;
        }

        public static Level OwnerLevel(this Element element)
        {
            // Falls back to InvalidElementId when any link in the chain is null, so GetElement
            // still receives an id.
            return (Level)element.Document.GetElement(element?.OwnerView()?.GenLevel?.Id ?? ElementId.InvalidElementId);
        }

        public static Parameter GetParameter(this Element element, string parameterName, ForgeTypeId parameterType = default, ForgeTypeId unitType = default, StorageType? storageType = default)
        {
            // Throws ParameterNotFoundException when TryGetParameter finds zero or several
            // matches.
            if (!element.TryGetParameter(parameterName, out var parameter, parameterType, unitType, storageType)) throw new ParameterNotFoundException(element, parameterName);
            return parameter;
        }

        public static bool TryGetParameter(this Element element, string parameterName, out Parameter parameter, ForgeTypeId parameterType = default, ForgeTypeId unitType = default, StorageType? storageType = default)
        {
            // An element can carry several parameters under one name, and each supplied filter
            // narrows the list. For example, of two "Mark" parameters storing String and Integer,
            // storageType Integer leaves one.
            var parameters = element.GetParameters(parameterName);

            if (parameterType != null)
                parameters = parameters.Where(p => p.Definition.GetDataType() == parameterType).ToList();
            if (unitType != null)
                parameters = parameters.Where(p => p.Definition.GetDataType() == unitType).ToList();
            if (storageType != null)
                parameters = parameters.Where(p => p.StorageType == storageType).ToList();

            // If after this elimination the result is different from 1, we cannot distinguish parameters.
            parameter = parameters.Count == 1 ? parameters[0] : null;
            return parameter != null;
        }

        public static void SetValue(this Parameter parameter, string value, int tryMultiSet = 3)
        {
            // Retries Set up to tryMultiSet times, swallowing failures on earlier attempts. On the
            // last attempt a false from Set throws SetParameterErrorException, which the catch
            // rethrows along with any other error. With the default 3, attempts 1 and 2 fail
            // quietly, and with tryMultiSet 0 or less nothing is set.
            for (int i = 1; i <= tryMultiSet; i++)
            {
                try
                {
                    if (parameter.Set(value)) break;
                    else if (i == tryMultiSet) throw new SetParameterErrorException(parameter.Element, parameter.Definition.Name);
                }
                catch
                {
                    if (i == tryMultiSet) throw;
                }
            }
        }

        public static void SetValue(this Parameter parameter, double value, int tryMultiSet = 3)
        {
            // Same retry scheme as the string overload; the double is passed to Set as is, so it
            // is read in Revit's internal units.
            for (int i = 1; i <= tryMultiSet; i++)
            {
                try
                {
                    if (parameter.Set(value)) break;
                    else if (i == tryMultiSet) throw new SetParameterErrorException(parameter.Element, parameter.Definition.Name);
                }
                catch
                {
                    if (i == tryMultiSet) throw;
                }
            }
        }

        public static void SetValue(this Parameter parameter, int value, int tryMultiSet = 3)
        {
            // Same retry scheme as the string overload, for integer values.
            for (int i = 1; i <= tryMultiSet; i++)
            {
                try
                {
                    if (parameter.Set(value)) break;
                    else if (i == tryMultiSet) throw new SetParameterErrorException(parameter.Element, parameter.Definition.Name);
                }
                catch
                {
                    if (i == tryMultiSet) throw;
                }
            }
        }

        public static void SetValue(this Parameter parameter, ElementId value, int tryMultiSet = 3)
        {
            // Same retry scheme as the string overload, for element id values.
            for (int i = 1; i <= tryMultiSet; i++)
            {
                try
                {
                    if (parameter.Set(value)) break;
                    else if (i == tryMultiSet) throw new SetParameterErrorException(parameter.Element, parameter.Definition.Name);
                }
                catch
                {
                    if (i == tryMultiSet) throw;
                }
            }
        }

        public static Transform GetTransform(this Element element)
        {
            // Family instances supply their own transform; other elements get one built from their
            // Location.
            if (element is FamilyInstance familyInstance)
            {
                return familyInstance.GetTransform();
            }

            switch (element.Location)
            {
                case LocationCurve locationCurve:
                    // Origin at the curve's start, with the X axis passed through Align_XVec using
                    // the normalized first derivative at the start.
                    return Transform.CreateTranslation(locationCurve.Curve.GetEndPoint(0)) *
                           Transform.Identity.Align_XVec(locationCurve.Curve
                               .ComputeDerivatives(0, true).BasisX);

                case LocationPoint locationPoint:
                    // Translation times rotation applies the rotation about Z first. For a point
                    // (10,0,0) and Rotation π/2, local X maps to global Y and the origin moves to
                    // x = 10.
                    return Transform.CreateTranslation(locationPoint.Point) *
                           Transform.CreateRotation(XYZ.BasisZ, locationPoint.Rotation);

                default:
                    // Elements without a curve or point location get the identity transform.
                    return Transform.Identity;
            }
        }

        public static LocationCurve LocationCurve(this Element element)
        {
            // Null when the element has no curve location.
            return element.Location as LocationCurve;
        }

        public static LocationPoint LocationPoint(this Element element)
        {
            // Null when the element has no point location.
            return element.Location as LocationPoint;
        }

        public static IEnumerable<T> GetDependentElements<T>(this Element element) where T : Element
        {
            var doc = element.Document;

            // The class filter keeps only ids of elements of T, so the Cast does not fail; the
            // sequence is lazy.
            return element.GetDependentElements(new ElementClassFilter(typeof(T))).Select(id => doc.GetElement(id)).Cast<T>();
        }
    }
}
