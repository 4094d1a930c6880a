// Stand-in for the ApprenticeServerDocument interface of the Inventor Apprentice COM type library,
// which is not available here. Written from its only caller, the ApprenticeServerDocuments
// indexer of InventorApprentice, which returns it and calls no member on it.
namespace InventorApprentice
{
    /// <summary>
    /// A document opened by the Apprentice server, as returned by ApprenticeServerDocuments[index].
    /// </summary>
    public interface ApprenticeServerDocument
    {
    }
}
