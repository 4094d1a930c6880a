/*
 * Single callback contract; OnElementChanged takes no arguments and returns nothing.
 */
namespace Ixsato.Revit.DB
{
    public interface IRevitElementChanged
    {
        void OnElementChanged();
    }
}
