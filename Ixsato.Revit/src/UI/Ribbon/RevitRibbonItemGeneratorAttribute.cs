/*
 * Names the generator class that GetGenerator creates for item types not using a built-in
 * GeneratorType. Subclasses inherit it.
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
