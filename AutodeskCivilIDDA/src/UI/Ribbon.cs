/*
 * Adds a Drainage Analysis button to two Civil 3D ribbon panels and an About entry to the Help
 * menu. Initialize hooks ribbon creation, workspace loading and contextual tab display, so each
 * tab reached this way gets an Activated handler. On each activation the tab id and the permission
 * check are tested, and the button is inserted into the matching panel unless one with the same
 * UID is already there. The Help entry waits until the built-in About item has been added, then is
 * inserted on the next application idle.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.Civil.IDDA.Resources;
using Autodesk.Windows;

using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;

namespace Autodesk.Civil.IDDA.UI
{
	public static class Ribbon
	{
		private const string NetworkTabID = "ID_ContextPipeNetworkSelect";
		private const string NetworkAnalyzePanelID = "ID_PanelContextPipeNetworkAnalyze";

		private const string AnalyzeTabID = "ID_Civil3DAnalyze";
		private const string AnalyzeDesignPanelID = "ID_PanelCivil3DAnalyzeDesign";
		/// <summary>
		/// Set when the About item is seen and cleared on idle, so only one Idle handler is
		/// attached per wait.
		/// </summary>
		private static bool ReadyToAddAboutBoxMenu;
		private const string helpContextId = "IDH_BELRETEC_IDDA_DRAINAGE_ANALYSIS";

		#region Setup
		public static void Initialize()
		{
			RibbonServices.RibbonPaletteSetCreated += RibbonPaletteSet_Created;
			RibbonPaletteSet ribbon = RibbonServices.RibbonPaletteSet;
			if (ribbon != null)
			{
				// The ribbon may already exist, in which case its creation event has already
				// fired, so the handler is run directly.
				RibbonPaletteSet_Created(ribbon, new EventArgs());
			}

			// AutoCad adds Help menu items at loading of the dll, so register a listener to wait for that to occur
			ComponentManager.HelpButton.Items.CollectionChanged += OnHelpItemsChanged;

			// Add the About box menu option to the Help menu if the "About" item is already there
			if (ComponentManager.HelpButton.Items.Any(item => IsAboutCivilMenuItem(item)))
			{
				AddAboutBoxToHelpMenu();
			}
		}

		public static void Uninitialize()
		{
			ComponentManager.HelpButton.Items.CollectionChanged -= OnHelpItemsChanged;

			RibbonServices.RibbonPaletteSetCreated -= RibbonPaletteSet_Created;
		}

		private static void RibbonPaletteSet_Created(object sender, EventArgs e)
		{
			RibbonPaletteSet ribbon = RibbonServices.RibbonPaletteSet;
			if (ribbon != null)
			{
				// Existing tabs are wired only when the ribbon control is present; otherwise
				// WorkspaceLoaded wires them later.
				if (ribbon.RibbonControl != null)
				{
					OnRibbonPaletteSetLoaded(ribbon);
				}
				ribbon.WorkspaceLoaded += RibbonPaletteSet_Loaded;
				ribbon.WorkspaceUnloading += RibbonPaletteSet_Unloading;
				ribbon.ContextualTabDisplayed += RibbonPaletteSet_ContextualTabDisplayed;
			}
		}

		private static void RibbonPaletteSet_Loaded(object sender, EventArgs e)
		{
			RibbonPaletteSet ribbon = sender as RibbonPaletteSet;
			if (ribbon != null)
			{
				OnRibbonPaletteSetLoaded(ribbon);
			}
		}

		private static void RibbonPaletteSet_Unloading(object sender, EventArgs e)
		{
			RibbonPaletteSet ribbon = sender as RibbonPaletteSet;
			if (ribbon != null)
			{
				// The activation handler is detached from every tab so a later workspace load can
				// attach it again.
				foreach (var tab in ribbon.RibbonControl.Tabs)
				{
					tab.Activated -= Tab_Activated;
				}
			}
		}

		private static void RibbonPaletteSet_ContextualTabDisplayed(object sender, ContextualTabEventArgs e)
		{
			foreach (var tab in e.DisplayedTabs)
			{
				if (tab != null)
				{
					tab.Activated += Tab_Activated;
					// A tab that is already active when shown is handled at once rather than
					// waiting for an Activated event.
					if (tab.IsActive)
					{
						OnTabActivated(tab);
					}
				}
			}
		}

		private static void Tab_Activated(object sender, EventArgs e)
		{
			RibbonTab tab = sender as RibbonTab;
			if (tab != null)
			{
				OnTabActivated(tab);
			}
		}

		// AutoCad adds Help menu items at loading of the dll, but we need to add our menu option
		// after the "About" menu is added, so this method listens for the "About" menu to
		// be added to the Help menu.
		private static void OnHelpItemsChanged(
			object sender,
			NotifyCollectionChangedEventArgs e)
		{
			// Only additions matter, and once the flag is set, further About additions are ignored
			// until the idle handler has run.
			if (!ReadyToAddAboutBoxMenu && e.Action == NotifyCollectionChangedAction.Add)
			{
				if (e.NewItems != null)
				{
					foreach (var menuItem in e.NewItems)
					{
						if (IsAboutCivilMenuItem((RibbonItem)menuItem))
						{
							ReadyToAddAboutBoxMenu = true;
							// Adding the entry is deferred to the next idle instead of being done
							// inside the collection change notification.
							Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle += OnApplicationIdle;
							break;
						}
					}
				}
			}
		}

		private static void OnApplicationIdle(object sender, EventArgs e)
		{
			if (ReadyToAddAboutBoxMenu)
			{
				// The handler removes itself, so the entry is added once for each detected About
				// item.
				Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle -= OnApplicationIdle;
				ReadyToAddAboutBoxMenu = false;

				AddAboutBoxToHelpMenu();
			}
		}
		#endregion

		private static void OnRibbonPaletteSetLoaded(RibbonPaletteSet ribbon)
		{
			foreach (RibbonTab tab in ribbon.RibbonControl.Tabs)
			{
				if (tab != null)
				{
					tab.Activated += Tab_Activated;
					if (tab.IsActive)
					{
						OnTabActivated(tab);
					}
				}
			}
		}

		private static void OnTabActivated(RibbonTab tab)
		{
			if (tab == null)
			{
				return;
			}

			// EndsWith lets prefixed tab ids match, and the permission check runs only for the two
			// target tabs.
			if (tab.Id.EndsWith(NetworkTabID) && IsDrainageAnalysisCommandAllowed())
			{
				RibbonPanel analyzePanel = tab.FindPanel(NetworkAnalyzePanelID);
				if (analyzePanel != null)
				{
					// Index 1 in the pipe network analyze panel and index 3 in the Analyze tab's
					// design panel set where the button appears.
					AddAnalysisButton(analyzePanel, 1);
				}
			}
			else if (tab.Id.EndsWith(AnalyzeTabID) && IsDrainageAnalysisCommandAllowed())
			{
				RibbonPanel analyzeDesignPanel = tab.FindPanel(AnalyzeDesignPanelID);
				if (analyzeDesignPanel != null)
				{
					AddAnalysisButton(analyzeDesignPanel, 3);
				}
			}
		}

		private static bool IsDrainageAnalysisCommandAllowed()
		{
			bool isAcObjEnabler = SecUtil.IsInternetConnectionAllowed();
			bool hasObjEnablerLicense = SecUtil.HasCADManagerSubsetCmds();
			// When IsInternetConnectionAllowed is true and HasCADManagerSubsetCmds is false, the
			// command is allowed outright; in every other case, IsCADManagerAllowed for
			// "DrainageAnalysis" decides.
			if (isAcObjEnabler && !hasObjEnablerLicense)
			{
				return true;
			}

			return SecUtil.IsCADManagerAllowed("DrainageAnalysis");
		}

		private static void AddAnalysisButton(RibbonPanel panel, int index)
		{
			// Tabs can be activated many times and may have Activated attached more than once, so
			// this UID lookup keeps each panel to a single button.
			var analysisButton = (panel.Source.Items.FirstOrDefault(i => i.UID == "ID_ButtonDrainageAnalysis"));
			if (analysisButton != null)
			{
				return;
			}

			// The button runs _BelretecDrainageAnalysis through RibbonCommandHandler and binds its
			// small and large images to the DRAINAGE_ANALYSIS_16 and DRAINAGE_ANALYSIS_32 entries
			// of the themed image source.
			analysisButton = new RibbonButton
			{
				UID = "ID_ButtonDrainageAnalysis",
				Size = RibbonItemSize.Large,
				Orientation = System.Windows.Controls.Orientation.Vertical,
				Text = IDDA.Resources.Resources.DRAINAGE_ANALYSIS_NAME,
				ShowText = true,
				CommandHandler = new RibbonCommandHandler(),
				CommandParameter = "_BelretecDrainageAnalysis",

				ImageBinding = new Binding()
				{
					Source = ObservableThemedImageSource.Instance,
					Path = new System.Windows.PropertyPath("Images[DRAINAGE_ANALYSIS_16]"),
				},
				LargeImageBinding = new Binding()
				{
					Source = ObservableThemedImageSource.Instance,
					Path = new System.Windows.PropertyPath("Images[DRAINAGE_ANALYSIS_32]"),
				},
				ToolTip = new RibbonToolTip
				{
					Title = IDDA.Resources.Resources.DRAINAGE_ANALYSIS_TITLE,
					Content = IDDA.Resources.Resources.DRAINAGE_ANALYSIS_TOOLTIP,
					IsHelpEnabled = true,
					Command = "DrainageAnalysis",
					HelpTopic = helpContextId,
				},
			};
			panel.Source.Items.Insert(index, analysisButton);
		}

		private static bool IsAboutCivilMenuItem(RibbonItem menuItem)
		{
			// Matched case-insensitively against the built-in Help menu About id.
			return menuItem.Id.Equals("AcHelpAbout", StringComparison.OrdinalIgnoreCase);
		}

		private static void AddAboutBoxToHelpMenu()
		{
			string menuId = "BelretecDrainageAnalysisAboutBox";
			// Skipped when no document is active, or when an item with this exact id
			// (case-sensitive) is already in the Help menu, so repeated calls add the entry once.
			if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != null &&
				!ComponentManager.HelpButton.Items.Any(item => item.Id.Equals(menuId)))
			{
				ApplicationMenuItem aboutBox = new ApplicationMenuItem
				{
					Id = menuId,
					Text = Resources.Resources.ABOUT_BOX_MENU,
					IsToolTipEnabled = false,
					CommandHandler = new RibbonCommandHandler(),
					CommandParameter = "_BelretecOpenDrainageAnalysisAboutBox"
				};
				ComponentManager.HelpButton.Items.Add(aboutBox);
			}
		}
	}
}
