/*
 * Reports that one Revit link type is not a child of another, naming both.
 */
using Autodesk.Revit.DB;
using System;

namespace Ixsato.Revit.Exceptions
{
    public class RevitLinkTypeIsNotChild : Exception
    {
        /// <summary>
        /// The parent's name fills {0} and the child's fills {1}.
        /// </summary>
        public RevitLinkTypeIsNotChild(RevitLinkType parentRevitLinkType, RevitLinkType childRevitLinkType) : base(string.Format(Properties.Resources.RevitLinkTypeIsNotChild, parentRevitLinkType.Name, childRevitLinkType.Name))
        {
        }
    }
}
