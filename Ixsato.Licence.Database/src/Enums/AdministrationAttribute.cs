/*
 * Empty internal marker attribute; it carries no data or behaviour of its own.
 */
using System;

namespace Ixsato.Licence.Database.Enums
{
    internal class AdministrationAttribute : Attribute
    {
    }
}
