/*
 * Checks that the shared RevitHost service tracks the active document. Activating a view makes its
 * document active and one of the main documents, and elements added inside Modify are reported
 * with their ids. Closing the active document clears the active document and view, and the event
 * names the closed document.
 */
using Autodesk.Revit.DB;
using Ixsato.Revit.DB.Events;
using Xunit;

namespace Ixsato.Revit.Tests;

public class ApplicationServiceTests
{
    [Fact]
    public void ServiceFollowsTheActiveDocumentAndItsChanges()
    {
        var service = RevitHost.Service;
        var document = RevitHost.NewDocument();
        var view = document.Add(new ViewPlan { Name = "Level 1" });
        Document activated = null;
        ElementChangedEventArgs changed = null;
        service.ActiveDocumentChanged += (_, e) => activated = e.NewActiveDocument;
        service.ActiveDocumentElementChanged += (_, e) => changed = e;

        RevitHost.UIApplication.ActivateView(document, view);
        Level level = null;
        // Adding the level inside Modify is what raises the element-changed event captured above.
        document.Modify(() => level = document.Add(new Level { Name = "L2" }));

        Assert.Same(document, activated);
        Assert.Same(document, service.ActiveUIDocument.Document);
        Assert.Contains(document, service.MainDocuments);
        // Exactly one id is expected: the level added in Modify.
        Assert.Equal(new[] { level.Id }, changed.ElementIdAdded);
    }

    [Fact]
    public void ClosingTheActiveDocumentLeavesNoActiveViewAndNamesTheClosedDocument()
    {
        var service = RevitHost.Service;
        var document = RevitHost.NewDocument();
        RevitHost.UIApplication.ActivateView(document, document.Add(new ViewPlan { Name = "Level 1" }));
        ActiveDocumentChangedEventArgs deactivated = null;
        service.ActiveDocumentChanged += (_, e) => deactivated = e;

        // Closing raises ActiveDocumentChanged with the closed document as the old one.
        document.Close();

        Assert.Null(service.ActiveDocument);
        Assert.Null(service.ActiveView);
        Assert.Same(document, deactivated.OldActiveDocument);
    }
}
