/*
 * Two factory modes; Delayed is zero and therefore the default value.
 */
namespace Ixsato.Revit.DB
{
    public enum UpdaterFactoryMode
    {
        Delayed,
        Auto
    }
}
