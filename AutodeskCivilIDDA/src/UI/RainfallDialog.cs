/*
 * Shows the rainfall manager web page in one HtmlDialog, optionally opened on a given rainfall id.
 * Opening again first ends any dialog still held, then creates a new one.
 */
using Autodesk.Civil.IDDA.Client.DrainageWaypoints;
using Autodesk.Civil.IDDA.Mgd;
using Autodesk.Civil.IDDA.Resources;


namespace Autodesk.Civil.IDDA.UI
{
	public static class RainfallDialog
	{
		private static HtmlDialog gRainfallDialog;

		const int _width = 1090;
		const int _height = 760;

		public static void Open(string rainfallId)
		{
			if (gRainfallDialog != null)
			{
				Destroy();
			}

			string webUIPage = Utils.GetWebUIUri(Utils.ApplicationType.RainfallManager, rainfallId).ToString();
			gRainfallDialog = new HtmlDialog
			{
				DialogId = "ID_RainfallManager",
			};

			// _width and _height give the size passed to ShowDialog, and the stored size and
			// position are then applied to the shown dialog.
			gRainfallDialog.ShowDialog(webUIPage, _width, _height);
			gRainfallDialog.RestoreSizeAndPosition();

			WindowedDialogs.SetInstanceDockingMode("RainfallManager");
		}

		public static void Open()
		{
			Open(null);
		}

		public static void Destroy()
		{
			WindowedDialogs.SetInstanceDockingMode("RainfallManager", false, true);
			if (gRainfallDialog != null)
			{
				gRainfallDialog.EndDialog(true);
			}
		}
	}
}
