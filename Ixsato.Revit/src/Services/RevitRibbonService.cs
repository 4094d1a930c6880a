/*
 * Builds Revit ribbon tabs, panels and buttons from RevitRibbonItemAttribute instances declared on
 * the assembly that calls Initialize. Initialize registers a single service in ServiceManager on
 * first use and then loads the caller's assembly, skipping any assembly already recorded in a
 * comparer-based set guarded by a lock. Attributes are sorted by Priority and grouped by tab
 * title, then by panel title. Each item's generator creates it synchronously, and a background
 * task later configures it through IRevitContextService. Nested PanelContext keeps per-panel
 * row-panel and split-button wrappers by name, so items sharing a group name land in the same
 * container.
 */
using Ixsato.Core;
using Ixsato.Core.Comparers;
using Ixsato.Revit.Extensions;
using Ixsato.Revit.Helpers;
using Ixsato.Revit.UI;
using Ixsato.Revit.UI.Ribbon;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Ixsato.Revit.Services
{
	/// <summary>
	/// The constructor is private, so the only instance is the one Initialize creates and keeps in
	/// ServiceManager.
	/// </summary>
	public sealed class RevitRibbonService
	{
		private readonly IRevitContextService _revitContextService;
		/// <summary>
		/// Assemblies already processed, compared by AssemblyComparer; locking on this set makes
		/// concurrent Initialize calls load an assembly only once.
		/// </summary>
		private readonly SortedSet<Assembly>  _loadedAssembly = new SortedSet<Assembly>(new AssemblyComparer());

		private RevitRibbonService()
		{
			// IRevitContextService must be registered before the first Initialize, otherwise
			// construction throws InvalidOperationException.
			this._revitContextService = ServiceManager.GetService<IRevitContextService>() ?? throw new InvalidOperationException("IRevitContextService is'nt initialized");
		}

		private void _loadFromAssembly(Assembly assembly)
		{
			lock (this._loadedAssembly)
			{
				if (this._isAlreadyLoaded(assembly))
				{
					return;
				}
				// The assembly is recorded before any UI is built, so a failure below is not
				// retried on a later Initialize call.
				this._loadedAssembly.Add(assembly);
			}

			try
			{
				this._generateRibbonUI(this._getRevitRibbonItemAttribute(assembly));
			}
			catch (Exception e)
			{
				// Errors while building the UI are only traced and never reach the caller.
				Trace.WriteLine(e);
			}
		}

		/// <summary>
		/// Lazily yields the assembly-level attributes, stamping each with the assembly it was read
		/// from.
		/// </summary>
		private IEnumerable<RevitRibbonItemAttribute> _getRevitRibbonItemAttribute(Assembly assembly)
		{
			List<RevitRibbonItemAttribute> protectedDataAttributes = assembly.GetCustomAttributes<RevitRibbonItemAttribute>().ToList();

			foreach (RevitRibbonItemAttribute protectedDataAttribute in protectedDataAttributes)
			{
				protectedDataAttribute.OriginAssembly = assembly;
				yield return protectedDataAttribute;
			}
		}

		private void _generateRibbonUI(IEnumerable<RevitRibbonItemAttribute> ribbonItemAttributes)
		{
			// GroupBy keeps source order, so sorting by Priority first orders both the tabs and
			// the items inside each panel. For example, an item with priority 1 on tab A and one
			// with priority 2 on tab B means tab A is processed first.
			List<IGrouping<string, RevitRibbonItemAttribute>> ribbonTabGroups = ribbonItemAttributes.OrderBy(ri => ri.Priority).GroupBy(ri => ri.TabTitle).ToList();

			foreach (IGrouping<string, RevitRibbonItemAttribute> ribbonTabGroup in ribbonTabGroups)
			{
				RibbonTab    ribbonTab     = RibbonHelper.CreateRibbonTabIfNotExist(ribbonTabGroup.Key);
				List<IGrouping<string, RevitRibbonItemAttribute>> ribbonPanelGroups = ribbonTabGroup.GroupBy(ri => ri.PanelTitle).ToList();
				foreach (IGrouping<string, RevitRibbonItemAttribute> ribbonPanelGroup in ribbonPanelGroups)
				{
					Autodesk.Windows.RibbonPanel                       ribbonPanel               = RibbonHelper.CreateRibbonPanelIfNotExist(ribbonTab, ribbonPanelGroup.Key);
					// Creates one PanelContext per panel group, so group names for row panels and
					// split buttons are scoped to this panel only.
					PanelContext                      panelContext              = new PanelContext(ribbonPanel);
					Autodesk.Windows.RibbonPanel ribbonPanelBase         = RibbonHelper.CreateRibbonPanelIfNotExist(ribbonTab, ribbonPanelGroup.Key);

					foreach (RevitRibbonItemAttribute ribbonItemData in ribbonPanelGroup)
					{
						// A failing item is traced and skipped; the remaining items of the panel
						// are still built.
						try
						{
							RevitRibbonItemGenerator generator = ribbonItemData.GetGenerator();

							_createItem(panelContext, generator, ribbonItemData);

							// Configuration is started but not awaited, and it runs only after the
							// item has been added to the panel.
							this._configureItemAsync(ribbonItemData, generator);
						}
						catch (Exception e)
						{
							Trace.WriteLine(e.Message);
						}
					}
				}
			}
		}

		/// <summary>
		/// Initializes the generator with the attribute, then places the produced item according to
		/// the attribute subclass: directly on the panel, into a row of a named row panel, or into
		/// a named split button. Returns null and skips InitializeItem when the subclass has no
		/// placement for that generator kind. The caller ignores the return value.
		/// </summary>
		private static RevitRibbonItemGenerator _createItem(PanelContext panelContext, RevitRibbonItemGenerator generator,
															RevitRibbonItemAttribute ribbonItemData)
		{
			generator.Initialize(ribbonItemData);

			switch (generator.GeneratorMethodType)
			{
				case GeneratorMethodType.RevitAPIUI_Generator:
					{
						Autodesk.Revit.UI.RibbonItemData newItemData = generator.GenerateRibbonItemData();
						Autodesk.Revit.UI.RibbonItem newItem;

						if (ribbonItemData is RevitSimpleRibbonItemAttribute)
						{
							newItem = panelContext.RibbonPanel.AddItem(newItemData);
						}
						else if (ribbonItemData is RevitMultiRowGroupRibbonItemAttribute multiRowGroupData)
						{
							newItem = panelContext.GetRibbonRowPanelWrapper(multiRowGroupData.GroupName).AddItem(multiRowGroupData.Row, newItemData);
						}
						else if (ribbonItemData is RevitSplitGroupRibbonItemAttribute splitGroupData)
						{
							newItem = panelContext.GetSplitPushButtonWrapper(splitGroupData.GroupName).AddItem(newItemData);
						}
						else
						{
							return null;
						}

						generator.InitializeItem(newItem);
						break;
					}

				// The AdWindows path has no split-button case, so a split-group attribute falls to
				// the else branch and returns null.
				case GeneratorMethodType.AdWindows_Generator:
					{
						Autodesk.Windows.RibbonItem newItemBase = generator.GenerateRibbonItemBase();

						if (ribbonItemData is RevitSimpleRibbonItemAttribute)
						{
							// Simple AdWindows items are appended straight to the underlying
							// AdWindows panel source.
							panelContext.RibbonPanelBase.Source.Items.Add(newItemBase);
						}
						else if (ribbonItemData is RevitMultiRowGroupRibbonItemAttribute)
						{
							RevitMultiRowGroupRibbonItemAttribute rribbonItemDataWrapper = ribbonItemData as RevitMultiRowGroupRibbonItemAttribute;
							panelContext.GetRibbonRowPanelWrapper(rribbonItemDataWrapper.GroupName).AddItem(rribbonItemDataWrapper.Row, newItemBase);
						}
						else
						{
							return null;
						}

						generator.InitializeItem(newItemBase);
						break;
					}
			}
			// A generator method type matching neither case creates no item but still returns the
			// generator.
			return generator;
		}
		/// <summary>
		/// On a thread-pool task, first runs the item type's static constructor through the context
		/// service, on the thread selected by InitiatlizeThreadType. Then, on the main dispatcher,
		/// it calls ConfigureRibbonItem only when GenerateContainerBase returns a container with a
		/// non-null Item. Both steps run at ApplicationIdle priority, and any exception is only
		/// traced.
		/// </summary>
		private void _configureItemAsync(RevitRibbonItemAttribute ribbonItemData, RevitRibbonItemGenerator generator)
		{
			Task.Run(async () =>
			{
				try
				{
					await this._revitContextService.Invoke(() =>
					{
						Type ribbonItemType = ribbonItemData.RibbonItemType;
						// Forces the item type's static constructor to run now; the runtime runs
						// it at most once per type.
						RuntimeHelpers.RunClassConstructor(ribbonItemType.TypeHandle);
						return ribbonItemType;
					}, InitiatlizeThreadTypeHelper.ToInvokeType(ribbonItemData.InitiatlizeThreadType), DispatcherPriority.ApplicationIdle);
					await this._revitContextService.InvokeInMainDispatcher(() =>
					{
						if (generator.GenerateContainerBase()?.Item != null)
						{
							generator.ConfigureRibbonItem();
						}
					}, DispatcherPriority.ApplicationIdle);
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.Message);
				}
			});
		}

		private bool _isAlreadyLoaded(Assembly assembly)
		{
			return this._loadedAssembly.Contains(assembly);
		}

		/// <summary>
		/// Must be called directly from the add-in assembly whose attributes should be read,
		/// because GetCallingAssembly returns the immediate caller's assembly.
		/// </summary>
		public static void Initialize()
		{
			if (!ServiceManager.TryGetService<RevitRibbonService>(out _))
			{
				ServiceManager.RegisterService(new RevitRibbonService());
			}

			Assembly callingAssembly = Assembly.GetCallingAssembly();
			if (callingAssembly != null)
			{
				ServiceManager.GetService<RevitRibbonService>()._loadFromAssembly(callingAssembly);
			}
		}

		#region Private contextes

		/// <summary>
		/// Per-panel state that holds the AdWindows panel and its Revit API counterpart, and caches
		/// row-panel and split-button wrappers by group name.
		/// </summary>
		private class PanelContext
		{
			private SortedList<string, RibbonRowPanelWrapper>         _ribbonRowPanelWrapperByName;
			public  SortedList<string, RibbonSplitPushButtonWrapper> _ribbonSplitPushButtonWrapperByName;

			public PanelContext(Autodesk.Windows.RibbonPanel ribbonPanelBase)
			{
				this.RibbonPanelBase                 = ribbonPanelBase;
				this.RibbonPanel                     = ribbonPanelBase.GetRibbonPanel();
				this._ribbonRowPanelWrapperByName    = new SortedList<string, RibbonRowPanelWrapper>();
				this._ribbonSplitPushButtonWrapperByName = new SortedList<string, RibbonSplitPushButtonWrapper>();
			}

			public Autodesk.Windows.RibbonPanel RibbonPanelBase { get; }

			public Autodesk.Revit.UI.RibbonPanel RibbonPanel { get; }

			public RibbonRowPanelWrapper GetRibbonRowPanelWrapper(string name)
			{
				// The first request for a name creates the wrapper, which adds a new row panel to
				// the panel; later requests reuse it. A null name makes the SortedList throw.
				if (!this._ribbonRowPanelWrapperByName.TryGetValue(name, out RibbonRowPanelWrapper panel))
				{
					this._ribbonRowPanelWrapperByName.Add(name, panel = new RibbonRowPanelWrapper(this.RibbonPanel));
				}

				return panel;
			}

			public RibbonSplitPushButtonWrapper GetSplitPushButtonWrapper(string name)
			{
				if (!this._ribbonSplitPushButtonWrapperByName.TryGetValue(name, out RibbonSplitPushButtonWrapper splitButton))
				{
					// The split button is created with the group name as its name, so each group
					// name yields one split button per panel.
					this._ribbonSplitPushButtonWrapperByName.Add(name, splitButton = new RibbonSplitPushButtonWrapper(name, this.RibbonPanel));
				}

				return splitButton;
			}
		}

		/// <summary>
		/// Keeps a row panel holding two row breaks and moves each added item to the index of a
		/// break. Row 0 items end before the first break, row 1 items between the breaks, and any
		/// other row stays after the second break. Example: starting from [B1,B2], adding X to row
		/// 0 gives [X,B1,B2], then adding Y to row 0 gives [X,Y,B1,B2].
		/// </summary>
		private class RibbonRowPanelWrapper
		{
			public RibbonRowPanelWrapper(Autodesk.Revit.UI.RibbonPanel ribbonPanel)
			{
				this.RibbonPanel    = ribbonPanel;
				this.RibbonRowPanel = new RibbonRowPanel();
				this.FirstBreak     = new RibbonRowBreak();
				this.SecondBreak    = new RibbonRowBreak();

				this.RibbonRowPanel.Items.Add(this.FirstBreak);
				this.RibbonRowPanel.Items.Add(this.SecondBreak);
				// The row panel is added to the panel at construction, before any item is placed
				// in it.
				ribbonPanel.GetBaseRibbonPanel().Source.Items.Add(this.RibbonRowPanel);
			}

			public Autodesk.Revit.UI.RibbonPanel RibbonPanel { get; }

			public RibbonRowPanel                  RibbonRowPanel { get; }
			private RibbonRowBreak                 FirstBreak     { get; }
			private RibbonRowBreak                 SecondBreak    { get; }

			public Autodesk.Revit.UI.RibbonItem AddItem(int row, Autodesk.Revit.UI.RibbonItemData ribbonItemData)
			{
				Autodesk.Revit.UI.RibbonItem newItem = this.RibbonPanel.AddItemToRowPanel(this.RibbonRowPanel, ribbonItemData);

				// The item's actual index is looked up after adding rather than assumed, so the
				// move below starts from its real position.
				int currentIndex = this.RibbonRowPanel.Items.IndexOf(newItem.GetBaseRibbonItem());

				int newIndex;
				switch (row)
				{
					case 0:
						newIndex = this.RibbonRowPanel.Items.IndexOf(this.FirstBreak);
						break;
					case 1:
						newIndex = this.RibbonRowPanel.Items.IndexOf(this.SecondBreak);
						break;
					default:
						newIndex = currentIndex;
						break;
				}

				// The item is moved only when the target index differs, which is never the case
				// for rows other than 0 and 1.
				if (newIndex != currentIndex)
				{
					this.RibbonRowPanel.Items.Move(currentIndex, newIndex);
				}
				return newItem;
			}

			public void AddItem(int row, Autodesk.Windows.RibbonItem ribbonItemBase)
			{
				// AdWindows items are appended to the row panel first and then moved into place by
				// the same break-index rule.
				this.RibbonRowPanel.Items.Add(ribbonItemBase);
				int currentIndex = this.RibbonRowPanel.Items.IndexOf(ribbonItemBase);

				int newIndex;

				switch (row)
				{
					case 0:
						newIndex = this.RibbonRowPanel.Items.IndexOf(this.FirstBreak);
						break;
					case 1:
						newIndex = this.RibbonRowPanel.Items.IndexOf(this.SecondBreak);
						break;
					default:
						newIndex = currentIndex;
						break;
				}

				if (newIndex != currentIndex)
				{
					this.RibbonRowPanel.Items.Move(currentIndex, newIndex);
				}
			}
		}

		private class RibbonSplitPushButtonWrapper
		{
			public RibbonSplitPushButtonWrapper(string name, Autodesk.Revit.UI.RibbonPanel ribbonPanel)
			{
				this.RibbonPanel = ribbonPanel;
				// The split button shows a fixed default text, and its name comes from the group
				// name.
				this.SplitButton = (SplitButton) ribbonPanel.AddItem(new SplitButtonData(name, "Default text"));
			}

			public Autodesk.Revit.UI.RibbonPanel RibbonPanel { get; }

			public SplitButton SplitButton { get; }

			public Autodesk.Revit.UI.RibbonItem AddItem(Autodesk.Revit.UI.RibbonItemData ribbonItemData)
			{
				// The item data must be PushButtonData; any other kind makes this cast throw
				// InvalidCastException.
				return this.SplitButton.AddPushButton((PushButtonData) ribbonItemData);
			}
		}

		#endregion
	}
}
