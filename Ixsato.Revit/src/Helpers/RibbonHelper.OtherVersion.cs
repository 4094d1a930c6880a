/*
 * Looks up and creates Revit ribbon tabs, panels and items by their text. Lookups read the live
 * ribbon through RevitRibbonControl. Creation calls the Revit UIApplication obtained from the
 * IRevitApplicationService in ServiceManager and then reads the new object back with the matching
 * Get method. The IfNotExist variants check first and then either create or fetch, so the caller
 * gets a tab or panel in both cases. Every Get method returns null when nothing matches.
 */
using System;
using System.Linq;
using Autodesk.Windows;
using Ixsato.Core;
using Ixsato.Revit.Services;
using UIFramework;

namespace Ixsato.Revit.Helpers
{
    /// <summary>
    /// Helper class for Ribbons.
    /// </summary>
    public static class RibbonHelper
    {
        public static bool RibbonTabExist(
                    string ribbonTabName)
        {
            return
                RevitRibbonControl.RibbonControl.Tabs.Any(x => x.Name == ribbonTabName);
        }

        public static RibbonTab GetRibbonTab(
                    string ribbonTabName)
        {
            return
                RevitRibbonControl.RibbonControl.Tabs
                .FirstOrDefault(x => x.Title == ribbonTabName);
        }

        public static RibbonTab CreateRibbonTab(
            string ribbonTabName)
        {
            // Throws InvalidOperationException when the service is not registered, before any
            // change is made to the ribbon.
            var revitApplicationService
                = ServiceManager
                    .GetService<IRevitApplicationService>()
                ?? throw new InvalidOperationException(
                    nameof(IRevitApplicationService)
                    + " is'nt initialized");

            revitApplicationService.UIApplication
                .CreateRibbonTab(
                    ribbonTabName);

            // The tab is read back by title, so null is returned if no tab's Title equals the
            // given name.
            return
                GetRibbonTab(
                    ribbonTabName);
        }

        public static RibbonTab CreateRibbonTabIfNotExist(
                    string ribbonTabName)
        {
            if (!RibbonTabExist(ribbonTabName))
            {
                return
                    CreateRibbonTab(
                        ribbonTabName);
            }
            return
                GetRibbonTab(
                    ribbonTabName);
        }

        public static bool RibbonPanelExist(
            this RibbonTab ribbonTab,
                    string ribbonPanelName)
        {
            // Panels are matched on the Title of their Source, the same test GetRibbonPanel uses.
            return
                ribbonTab.Panels.Any(x => x.Source.Title == ribbonPanelName);
        }

        public static RibbonPanel GetRibbonPanel(
            this RibbonTab ribbonTab,
            string ribbonPanelName)
        {
            return
                ribbonTab.Panels
                .FirstOrDefault(x => x.Source.Title == ribbonPanelName);
        }

        public static RibbonPanel CreateRibbonPanel(
            this RibbonTab ribbonTab,
            string ribbonPanelName)
        {
            var revitApplicationService
                = ServiceManager
                    .GetService<IRevitApplicationService>()
                ?? throw new InvalidOperationException(
                    nameof(IRevitApplicationService)
                    + " is'nt initialized");

            // The tab is identified to Revit by its Name, while the panel is given the requested
            // title.
            revitApplicationService.UIApplication
                .CreateRibbonPanel(
                    ribbonTab.Name,
                    ribbonPanelName);

            // The new panel is fetched by title, so the returned panel is null if no panel's
            // Source.Title matches.
            return
                GetRibbonPanel(
                    ribbonTab,
                    ribbonPanelName);
        }

        public static RibbonPanel CreateRibbonPanelIfNotExist(
            this RibbonTab ribbonTab,
            string ribbonPanelName)
        {
            if (!ribbonTab.RibbonPanelExist(
                ribbonPanelName))
            {
                return
                    ribbonTab.CreateRibbonPanel(
                        ribbonPanelName);
            }
            return
                ribbonTab.GetRibbonPanel(
                    ribbonPanelName);
        }

        /// <summary>
        /// Unlike the panel methods, this is not an extension method, so it is called with the
        /// panel as an ordinary argument.
        /// </summary>
        public static bool RibbonItemExist(
                    RibbonPanel ribbonPanel,
                   string ribbonButtonName)
        {
            return
                ribbonPanel.Source.Items.Any(x => x.Text == ribbonButtonName);
        }

        /// <summary>
        /// Returns the first item whose Text matches, or null when none does.
        /// </summary>
        public static RibbonItem GetRibbonItem(
                    RibbonPanel ribbonPanel,
                    string ribbonButtonName)
        {
            return
                ribbonPanel.Source.Items
                .FirstOrDefault(x => x.Text == ribbonButtonName);
        }
    }
}
