using Autodesk.Revit.DB;
using Autodesk.Revit.Runner;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.QuadriConnector.Tests;

/// <summary>
/// A copy of the Revit stand-in's sample model, opened by the stand-in runner (after it started the add-in, if asked).
/// </summary>
public class SampleModel : IDisposable
{
    public SampleModel() : this(false)
    {
    }

    protected SampleModel(bool startAddIn)
    {
        Directory.CreateDirectory(Folder);
        var model = Path.Combine(Folder, "model.rvtx");
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.rvtx"), model);
        Runner = new Runner();
        if (startAddIn)
            Result = Runner.StartAddIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ixsato.Revit.QuadriConnector.addin"));
        Document = Runner.OpenModel(model);
    }

    public string Folder { get; } = Path.Combine(Path.GetTempPath(), "quadri-connector-" + Guid.NewGuid().ToString("N"));
    public Runner Runner { get; }
    public Document Document { get; }
    public Result Result { get; }

    public void Dispose() => Directory.Delete(Folder, true);
}
