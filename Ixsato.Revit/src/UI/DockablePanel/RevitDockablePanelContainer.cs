/*
 * Connects an attribute-declared panel to Revit's dockable pane API. This object is the pane
 * provider, and CreateFrameworkElement hands Revit a white Border made in the constructor.
 * InitializeContentAsync later fills that Border on a background task: the context service
 * resolves the panel type and runs its static constructor, then the control is created on the main
 * dispatcher. Any failure puts the exception message in the Border instead.
 * RevitDockablePanelInitialized is raised whether or not loading succeeded.
 */
using Ixsato.Core;
using Ixsato.Revit.Services;
using Autodesk.Revit.UI;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Ixsato.Revit.UI.DockablePanel
{
    internal class RevitDockablePanelContainer : IDockablePaneProvider, IFrameworkElementCreator
    {
        private readonly IRevitContextService _revitContextService;
        /// <summary>
        /// Every CreateFrameworkElement call returns this same Border, and the panel or the error
        /// text is later set as its Child.
        /// </summary>
        private Border _container;

        internal RevitDockablePanelContainer(RevitDockablePanelAttribute revitDockablePanelAttribute)
        {
            _revitContextService = ServiceManager.GetService<IRevitContextService>() ?? throw new InvalidOperationException("IRevitContextService is'nt initialized");

            RevitDockablePanelAttribute = revitDockablePanelAttribute ?? throw new ArgumentNullException(nameof(revitDockablePanelAttribute));

            _container = new Border { Background = new SolidColorBrush(Colors.White) };
        }

        internal RevitDockablePanelAttribute RevitDockablePanelAttribute { get; }

        internal RevitDockablePanel RevitDockablePanel { get; private set; }

        internal event EventHandler RevitDockablePanelInitialized;

        internal void InitializeContentAsync()
        {
            // Returns at once. Callers learn that loading finished only through
            // RevitDockablePanelInitialized, which may be raised on a thread other than the
            // caller's.
            Task.Run(async () =>
            {
                try
                {
                    try
                    {
                        var dockableType = await _revitContextService.Invoke(() => {
                            Type type = RevitDockablePanelAttribute.DockablePanelType;
                            // Forces the panel type's static constructor to run here, on the
                            // thread chosen by InitiatlizeThreadType, instead of on the UI thread
                            // when the instance is created below.
                            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                            return type;
                        }, InitiatlizeThreadTypeHelper.ToInvokeType(RevitDockablePanelAttribute.InitiatlizeThreadType), DispatcherPriority.ApplicationIdle);

                        await _revitContextService.InvokeInMainDispatcher(() =>
                        {
                            try
                            {
                                // Activator wraps any exception from the panel's constructor in
                                // TargetInvocationException, so the catch below shows the inner
                                // exception to give the real message.
                                RevitDockablePanel = (RevitDockablePanel)Activator.CreateInstance(dockableType);
                                // The panel needs this id before any Show, IsShown or Hide call,
                                // because it looks up its pane by PanelId.
                                RevitDockablePanel.PanelId = RevitDockablePanelAttribute.PanelId;
                                _container.Child = this.RevitDockablePanel;
                            }
                            catch (System.Reflection.TargetInvocationException ex)
                            {
                                _showException(ex.InnerException);
                            }
                            catch (Exception ex)
                            {
                                _showException(ex);
                            }
                        }, DispatcherPriority.ApplicationIdle);
                    }
                    catch (Exception ex)
                    {
                        // Catches failures from the resolving step, for example a null type after
                        // a failed name lookup.
                        _showException(ex);
                    }
                }
                finally
                {
                    _onRevitDockablePanelInitialized();
                }
            });
        }


        void IDockablePaneProvider.SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElementCreator = this;
            // The pane starts hidden and appears only when Show is called on the panel.
            data.VisibleByDefault = false;
            data.EditorInteraction.InteractionType = (EditorInteractionType)RevitDockablePanelAttribute.PanelInteractionType;
        }

        FrameworkElement IFrameworkElementCreator.CreateFrameworkElement()
        {
            return _container;
        }


        private void _onRevitDockablePanelInitialized()
        {
            RevitDockablePanelInitialized?.Invoke(this, EventArgs.Empty);
        }

        private void _showException(Exception exception)
        {
            // Posted to the main dispatcher because the Border is a WPF element that may only be
            // changed on its owning thread. The returned task is not awaited.
            ServiceManager.GetService<IRevitContextService>().InvokeInMainDispatcher(() =>
            {
                _container.Child = new TextBlock
                {
                    Text = exception.Message,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center
                };
            }, DispatcherPriority.ApplicationIdle);
        }
    }
}
