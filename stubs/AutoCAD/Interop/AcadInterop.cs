// Stand-in for the AutoCAD COM interop types (Autodesk.AutoCAD.Interop, Autodesk.AutoCAD.Interop.Common), which
// cannot be had here. Only the members Ixsato.AutoCadPublisher calls; desktop AutoCAD is reached over COM
// (ProgID), which does not exist on this machine, so nothing implements them here.
namespace Autodesk.AutoCAD.Interop
{
    using Autodesk.AutoCAD.Interop.Common;

    /// <summary>The AutoCAD application object.</summary>
    public interface AcadApplication
    {
        AcadDocuments Documents { get; }

        void Quit();
    }

    /// <summary>The open drawings of the application.</summary>
    public interface AcadDocuments
    {
        AcadDocument Open(string Name);
    }

    /// <summary>An open drawing.</summary>
    public interface AcadDocument
    {
        AcadLayout ActiveLayout { get; }

        /// <summary>Sends the text to the drawing's command line, as if typed.</summary>
        void SendCommand(string Command);

        /// <summary>The value of a system variable.</summary>
        object GetVariable(string Name);

        void Close(bool SaveChanges);
    }
}

namespace Autodesk.AutoCAD.Interop.Common
{
    /// <summary>A layout (model or paper space) of a drawing.</summary>
    public interface AcadLayout
    {
        /// <summary>The plot style table the layout plots with.</summary>
        string StyleSheet { get; set; }
    }
}
