/*
 * Revit dockable pane provider that gives Revit a white Border at once and fills it later with the
 * panel control. InitializeContentAsync runs on a thread-pool task. First it resolves the panel
 * type and runs its static constructor through the context service, on the thread chosen by the
 * attribute. Then, on the main dispatcher, it creates the control, gives it the pane id and puts
 * it in the Border. On failure the Border shows the exception message instead, and
 * RevitDockablePanelInitialized is raised either way.
 */
using Autodesk.Revit.UI;
using Ixsato.Core;
using Ixsato.Revit.Services;
using System;
using System.Reflection;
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
        private IRevitContextService _revitContextService;
        /// <summary>
        /// CreateFrameworkElement hands this same Border to Revit. Only its Child is swapped later,
        /// so Revit never needs a new element.
        /// </summary>
        private Border _container;

        /// <summary>
        /// Raised once per InitializeContentAsync call, from the finally block, whether creation
        /// succeeded or not.
        /// </summary>
        internal event EventHandler RevitDockablePanelInitialized;

        internal RevitDockablePanelContainer(RevitDockablePanelAttribute revitDockablePanelAttribute)
        {
            _revitContextService = ServiceManager.GetService<IRevitContextService>() ??
                                throw new InvalidOperationException("IRevitContextService is'nt initialized");

            RevitDockablePanelAttribute = revitDockablePanelAttribute ??
                                            throw new ArgumentNullException(nameof(revitDockablePanelAttribute));

            _container = new Border() { Background = new SolidColorBrush(Colors.White) };
        }

        internal RevitDockablePanelAttribute RevitDockablePanelAttribute { get; }
        /// <summary>
        /// Null until the main-dispatcher step has created the control. It stays null if creation
        /// failed.
        /// </summary>
        internal RevitDockablePanel RevitDockablePanel { get; private set; }

        internal void InitializeContentAsync()
        {
            // Task.Run isn't awaited, so the method returns at once. Callers learn that the work
            // has finished only through RevitDockablePanelInitialized.
            Task.Run(async () =>
            {
                try
                {
                    try
                    {
                        var type = await _revitContextService.Invoke(() =>
                        {
                            var panelType = RevitDockablePanelAttribute.DockablePanelType;
                            // Forces the panel type's static constructor to run on the thread
                            // chosen by InitiatlizeThreadType, before any instance exists. An
                            // unresolved (null) type throws here.
                            RuntimeHelpers.RunClassConstructor(panelType.TypeHandle);
                            return panelType;
                        }, InitiatlizeThreadTypeHelper.ToInvokeType(RevitDockablePanelAttribute.InitiatlizeThreadType), DispatcherPriority.ApplicationIdle);

                        var dockablePanelType = type;

                        await _revitContextService.InvokeInMainDispatcher(() =>
                        {
                            try
                            {
                                // Activator wraps exceptions thrown by the control's constructor
                                // in TargetInvocationException. The inner exception is shown so
                                // the message is the real cause.
                                RevitDockablePanel = (RevitDockablePanel)Activator.CreateInstance(dockablePanelType);
                                // Assigned after construction, so the control's constructor can't
                                // use PanelId. The DockablePane property reads it later, on first
                                // use.
                                RevitDockablePanel.PanelId = RevitDockablePanelAttribute.PanelId;
                                _container.Child = RevitDockablePanel;
                            }
                            catch (TargetInvocationException ex)
                            {
                                _showError(ex.InnerException);
                            }
                            catch (Exception ex)
                            {
                                _showError(ex);
                            }
                        }, DispatcherPriority.ApplicationIdle);
                    }
                    catch (Exception ex)
                    {
                        _showError(ex);
                    }
                }
                finally
                {
                    _onRevitDockablePanelInitialized();
                }
            });
        }

        /// <summary>
        /// Revit calls this when the pane is registered. The pane starts hidden. The enum cast only
        /// works if PanelInteractionType and EditorInteractionType share numeric values.
        /// </summary>
        void IDockablePaneProvider.SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElementCreator = this;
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

        /// <summary>
        /// Gets the service again instead of using the field. The dispatcher call isn't awaited, so
        /// the error text can appear after the initialized event has already been raised.
        /// </summary>
        private void _showError(Exception exception)
        {
            ServiceManager.GetService<IRevitContextService>().InvokeInMainDispatcher(() =>
            {
                _container.Child = new TextBlock { Text = exception.Message, VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center };
            }, DispatcherPriority.ApplicationIdle);
        }
    }
}
