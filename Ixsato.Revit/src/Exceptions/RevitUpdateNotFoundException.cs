/*
 * Carries the fixed localized message saying the updater was not found.
 */
using System;

namespace Ixsato.Revit.Exceptions
{
    public class RevitUpdateNotFoundException : Exception
    {
        public RevitUpdateNotFoundException() : base(Properties.Resources.RevitUpdateNotFoundException)
        {
        }
    }
}
