/*
 * Carries the fixed localized message saying the updater is already assigned; it takes no
 * arguments.
 */
using System;

namespace Ixsato.Revit.Exceptions
{
    public class RevitUpdaterIsAlreadyAssignedException : Exception
    {
        public RevitUpdaterIsAlreadyAssignedException() : base(Properties.Resources.RevitUpdaterIsAlreadyAssignedException)
        {
        }
    }
}
