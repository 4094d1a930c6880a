/*
 * Finds and creates ribbon tabs, panels and items by name. Lookups read the live ribbon control:
 * tabs are matched by Name, panels by Source.Title and items by Text. Creation goes through the
 * Revit UIApplication taken from ServiceManager, then looks the new tab or panel up again in the
 * control to return it. The IfNotExist methods check first and then either look up or create, so a
 * second call returns the existing tab or panel.
 */
using Ixsato.Core;
using Ixsato.Revit.Services;
using Autodesk.Windows;

namespace Ixsato.Revit.Helpers;

public static class RibbonHelper
{
    public static bool RibbonTabExist(string ribbonTabName)
    {
        return UIFramework.RevitRibbonControl.RibbonControl.Tabs.Any(x => x.Name == ribbonTabName);
    }

    public static RibbonTab GetRibbonTab(string ribbonTabName)
    {
        // Returns null when no tab has this name.
        return UIFramework.RevitRibbonControl.RibbonControl.Tabs.FirstOrDefault(x => x.Name == ribbonTabName);
    }

    public static RibbonTab CreateRibbonTab(string ribbonTabName)
    {
        // If IRevitApplicationService is not registered, this throws InvalidOperationException
        // before anything is created.
        var uiApplication = ServiceManager.GetService<IRevitApplicationService>()
                            ?? throw new InvalidOperationException(
                                   $"{nameof(IRevitApplicationService)} is'nt initialized");

        uiApplication.UIApplication.CreateRibbonTab(ribbonTabName);
        // The tab is created through the Revit API and then looked up again in the ribbon control
        // by name.
        return GetRibbonTab(ribbonTabName);
    }

    public static RibbonTab CreateRibbonTabIfNotExist(string ribbonTabName)
    {
        if (!RibbonTabExist(ribbonTabName))
        {
            return CreateRibbonTab(ribbonTabName);
        }

        return GetRibbonTab(ribbonTabName);
    }

    public static bool RibbonPanelExist(this RibbonTab ribbonTab, string ribbonPanelName)
    {
        return ribbonTab.Panels.Any(x => x.Source.Title == ribbonPanelName);
    }

    public static RibbonPanel GetRibbonPanel(this RibbonTab ribbonTab, string ribbonPanelName)
    {
        // Returns null when no panel has this title. If several panels share the title, the first
        // one is returned.
        return ribbonTab.Panels.FirstOrDefault(x => x.Source.Title == ribbonPanelName);
    }

    public static RibbonPanel CreateRibbonPanel(this RibbonTab ribbonTab, string ribbonPanelName)
    {
        var uiApplication = ServiceManager.GetService<IRevitApplicationService>()
                            ?? throw new InvalidOperationException(
                                   $"{nameof(IRevitApplicationService)} is'nt initialized");

        // The Revit API addresses the tab by its Name, the same key that GetRibbonTab matches on.
        uiApplication.UIApplication.CreateRibbonPanel(ribbonTab.Name, ribbonPanelName);
        return GetRibbonPanel(ribbonTab, ribbonPanelName);
    }

    public static RibbonPanel CreateRibbonPanelIfNotExist(this RibbonTab ribbonTab, string ribbonPanelName)
    {
        if (ribbonTab.RibbonPanelExist(ribbonPanelName) is false)
        {
            return ribbonTab.CreateRibbonPanel(ribbonPanelName);
        }

        return ribbonTab.GetRibbonPanel(ribbonPanelName);
    }

    public static bool RibbonItemExist(RibbonPanel ribbonPanel, string ribbonButtonName)
    {
        // Items are matched by their displayed Text, so buttons that share a text are
        // indistinguishable, and GetRibbonItem returns the first of them.
        return ribbonPanel.Source.Items.Any(x => x.Text == ribbonButtonName);
    }

    public static RibbonItem GetRibbonItem(RibbonPanel ribbonPanel, string ribbonButtonName)
    {
        return ribbonPanel.Source.Items.FirstOrDefault(x => x.Text == ribbonButtonName);
    }
}
