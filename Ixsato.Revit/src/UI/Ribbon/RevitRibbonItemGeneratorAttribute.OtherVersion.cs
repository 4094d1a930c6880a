/*
 * Names, on a ribbon item class or a class it derives from, the generator type that
 * RevitRibbonItemAttribute.GetGenerator creates when no built-in generator matches.
 */
using System;

namespace Ixsato.Revit.UI.Ribbon
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    internal class RevitRibbonItemGeneratorAttribute : Attribute
    {
        public RevitRibbonItemGeneratorAttribute(Type creatorType)
        {
            CreatorType = creatorType;
        }

        public Type CreatorType { get; }
    }
}
