using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Ixsato.Revit.Services;
using Ixsato.Revit.Tests;
using Ixsato.Revit.UI.Ribbon;
using Xunit;
using AW = Autodesk.Windows;

[assembly: RevitSimpleRibbonItem(typeof(RibbonTests.CountButton), typeof(RibbonTests), nameof(RibbonTests.Tab), typeof(RibbonTests), nameof(RibbonTests.Panel), RibbonCommandId = "count")]
[assembly: RevitMultiRowGroupRibbonItem(typeof(RibbonTests.RowButton), typeof(RibbonTests), nameof(RibbonTests.Tab), typeof(RibbonTests), nameof(RibbonTests.Panel), GroupName = "rows", Row = 0, RibbonCommandId = "row")]

namespace Ixsato.Revit.Tests;

public class RibbonTests
{
    public RibbonTests() => _ = RevitHost.Service;

    public static string Tab => "Test tab";
    public static string Panel => "Test panel";

    public class CountButton : RevitPushButton
    {
        public static int Executed;
        protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Executed++;
            return Result.Succeeded;
        }
    }

    public class RowButton : CountButton { }

    [Fact]
    public void RibbonAttributesBecomeButtonsThatRunTheirCommand()
    {
        RevitRibbonService.Initialize();

        var tab = Assert.Single(UIFramework.RevitRibbonControl.RibbonControl.Tabs, t => t.Name == Tab);
        var panel = Assert.Single(tab.Panels).Source;
        Assert.Equal(Panel, panel.Title);
        var button = (PushButton)Assert.Single(panel.Items.OfType<AW.RibbonButton>()).CommandParameter;
        Assert.Equal("Ixsato.Revit.UI.Ribbon.DynamicRevitPushButtonContainer", button.ClassName);

        // The row group: a row panel whose first row (before the first break) holds the button.
        var row = Assert.Single(panel.Items.OfType<AW.RibbonRowPanel>());
        Assert.IsType<AW.RibbonButton>(row.Items[0]);
        Assert.IsType<AW.RibbonRowBreak>(row.Items[1]);

        // The button is configured in the background; under Mono it stops at the WPF image resize,
        // after the availability class is set.
        Assert.True(SpinWait.SpinUntil(() => button.AvailabilityClassName != null, 10000));

        // The host loads the command class from the button's assembly file and runs it.
        var command = (IExternalCommand)Activator.CreateInstance(System.Reflection.Assembly.LoadFrom(button.AssemblyName).GetType(button.ClassName));
        string message = null;
        var before = CountButton.Executed;
        Assert.Equal(Result.Succeeded, command.Execute(new ExternalCommandData(RevitHost.UIApplication), ref message, new ElementSet()));
        Assert.Equal(before + 1, CountButton.Executed);

        // An assembly's ribbon is built once, however often the add-in initializes the service.
        RevitRibbonService.Initialize();
        Assert.Single(panel.Items.OfType<AW.RibbonButton>());
    }
}
