/*
 * Reports a view family type name that was not found in a view family, and keeps the searched name
 * in ViewFamilyTypeName.
 */
using Autodesk.Revit.DB;
using System;

namespace Ixsato.Revit.Exceptions
{
    public class ViewFamilyTypeNotFoundException : Exception
    {
        /// <summary>
        /// The type name fills {0} and the family fills {1}.
        /// </summary>
        public ViewFamilyTypeNotFoundException(string viewFamilyTypeName, ViewFamily viewFamily) : base(string.Format(Properties.Resources.ViewFamilyTypeNotFoundException, viewFamilyTypeName, viewFamily))
        {
            ViewFamilyTypeName = viewFamilyTypeName;
        }

        public string ViewFamilyTypeName { get; }
    }
}
