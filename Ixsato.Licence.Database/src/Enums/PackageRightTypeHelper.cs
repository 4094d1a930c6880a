/*
 * Static helpers named for order, update and read-write package rights; each method returns null,
 * so callers receive no array to iterate.
 */
namespace Ixsato.Licence.Database.Enums
{
    public static class PackageRightTypeHelper
    {
        public static PackageRightType[] OrderRights()
        {
            return null;
        }
        public static PackageRightType[] UpdateRights()
        {
            return null;
        }
        public static PackageRightType[] ReadWriteRights()
        {
            return null;
        }
    }
}
