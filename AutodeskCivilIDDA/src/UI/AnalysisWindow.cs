/*
 * Keeps a single drainage analysis palette tied to the drawing that was current when it was
 * opened. Open builds the HTML palette from the web UI address, links it to that document and
 * subscribes to three document-manager events. While the link exists, those handlers show the
 * palette only when its drawing is current, tear it down when that drawing is destroyed, and raise
 * OnCleanState when it is deactivated. Destroy reverses Open: it disposes the palette, removes the
 * handlers, clears the link and raises OnCleanState.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.IDDA.Client.DrainageWaypoints;
using Autodesk.Civil.IDDA.Mgd;
using Autodesk.Civil.IDDA.Resources;
using System;
using System.Drawing;
using System.IO;

namespace Autodesk.Civil.IDDA.UI
{
	public static class AnalysisWindow
	{
		#region Private Members

		private static HtmlPaletteSet gAnalysisPalette;

		private static Document linkedDocument = null;

		#endregion

		#region Properties

		/// <summary>
		/// Each point is an X/Y pair passed to the palette as separate arguments: a default
		/// position, a default size of 892 by 722 and a minimum size of 674 by 564.
		/// </summary>
		static Point windowDefaultPosition = new Point(519, 291);
		static Point windowDefaultSize = new Point(892, 722);
		static Point windowMinimumSize = new Point(674, 564);

		public static bool Visible
		{
			get
			{
				if (gAnalysisPalette == null)
					return false;
				return gAnalysisPalette.Visible;
			}
			// Setting does nothing until Open has created a palette.
			private set
			{
				if (gAnalysisPalette != null)
					gAnalysisPalette.Visible = value;
			}
		}
		#endregion

		#region Public Methods

		public static void Open()
		{
			Document currentDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument;
			// While a drawing is linked, a second Open only tells the user which drawing holds the
			// window and leaves the existing palette as it is.
			if ((linkedDocument != null && linkedDocument != currentDocument) || linkedDocument == currentDocument)
			{
				string prompt = IDDA.Resources.Resources.PROMPT_ANALYSIS_WINDOW_ALREADY_OPEN;
				string documentFilename = Path.GetFileName(linkedDocument.Name);
				Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
				Editor ed = mdiActiveDocument.Editor;
				ed.WriteMessage(prompt + " " + documentFilename);
				return;
			}

			gAnalysisPalette = new HtmlPaletteSet(
				IDDA.Resources.Resources.DRAINAGE_ANALYSIS,
				Utils.GetWebUIUri(Utils.ApplicationType.DrainageAnalysis),
				windowMinimumSize.X, windowMinimumSize.Y, windowDefaultPosition.X, windowDefaultPosition.Y, windowDefaultSize.X, windowDefaultSize.Y);

			// The link is set before the handlers are attached, because each handler compares its
			// event's document against it.
			linkedDocument = currentDocument;

			Visible = true;
			new IDDA.Client.DrainageWaypoints.AnalysisWindow().Reached();
			// The docking flag is true only when the palette exists and is not floating.
			WindowedDialogs.SetInstanceDockingMode("DrainageAnalysisWindow", gAnalysisPalette?.Floating == false);

			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentBecameCurrent += OnDocumentBecameCurrent;
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed += OnDocumentToBeDestroyed;
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDeactivated += OnDocumentToBeDeactivated;
		}

		public static void Destroy()
		{
			// This runs before the palette is disposed, while its Floating state can still be
			// read.
			WindowedDialogs.SetInstanceDockingMode("DrainageAnalysisWindow", gAnalysisPalette?.Floating == false, true);
			if (gAnalysisPalette != null)
			{
				Visible = false;
				gAnalysisPalette.Dispose();
			}

			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentBecameCurrent -= OnDocumentBecameCurrent;
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed -= OnDocumentToBeDestroyed;
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDeactivated -= OnDocumentToBeDeactivated;
			// Clearing the link lets the next Open build a new palette.
			linkedDocument = null;
			OnCleanState?.Invoke();
		}

#endregion

		#region Private Methods

		/// <summary>
		/// Switching to another drawing hides the palette, and switching back to the linked drawing
		/// shows it again.
		/// </summary>
		private static void OnDocumentBecameCurrent(object sender, DocumentCollectionEventArgs e)
		{
			if (e.Document == linkedDocument)
			{
				Visible = true;
				return;
			}
			Visible = false;
		}

		private static void OnDocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
		{
			if (e.Document == linkedDocument)
			{
				Destroy();
			}
		}

		/// <summary>
		/// This only notifies OnCleanState subscribers; the palette stays open and linked.
		/// </summary>
		private static void OnDocumentToBeDeactivated(object sender, DocumentCollectionEventArgs e)
		{
			if (e.Document == linkedDocument)
			{
				OnCleanState?.Invoke();
			}
		}
		#endregion


		/// <summary>
		/// Raised by Destroy and whenever the linked drawing is deactivated; when null, nobody is
		/// notified.
		/// </summary>
		public static Action OnCleanState { get; set; }
	}
}
