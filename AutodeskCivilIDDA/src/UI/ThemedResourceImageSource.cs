/*
 * Turns icons and bitmaps from the add-in's resource table into WPF image sources, and picks the
 * dark variant of a named image when the host uses the dark theme.
 */
using Autodesk.AutoCAD.Internal;
using Autodesk.Civil.IDDA.Resources;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Autodesk.Civil.IDDA.UI
{
	internal class ThemedResourceImageSource
	{
		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool DeleteObject([In] IntPtr hObject);

		internal static ImageSource ToImageSource(Bitmap bitmap)
		{
			// GetHbitmap creates a GDI bitmap that the caller must free, so DeleteObject releases
			// it once the BitmapSource has been built from it.
			IntPtr hBitmap = bitmap.GetHbitmap();

			BitmapSource bitmapSource = Imaging.CreateBitmapSourceFromHBitmap(
				hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty,
				BitmapSizeOptions.FromEmptyOptions());

			DeleteObject(hBitmap);

			return bitmapSource;
		}

		internal static ImageSource ToImageSource(Icon icon)
		{
			return Imaging.CreateBitmapSourceFromHIcon(icon.Handle,
				System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
		}

		internal static ImageSource ToImageSource(String resourceName)
		{
			var resourceMgr = Resources.Resources.ResourceManager;
			object resource = resourceMgr.GetObject(resourceName, Resources.Resources.Culture);
			using (resource as IDisposable)
			{
				if (resource is System.Drawing.Icon)
					return ToImageSource((System.Drawing.Icon)resource);
				else if (resource is System.Drawing.Bitmap)
					return ToImageSource((System.Drawing.Bitmap)resource);
			}

			// Also reached when no resource has that name, because GetObject then returns null.
			return null;
		}

		public ImageSource this[string value]
		{
			get
			{
				bool darkTheme = ObservableThemedImageSource.Instance.CurrentTheme == ColorThemeEnum.kDark;
				// Example: "Analyze" in the dark theme loads the resource "Analyze_DARK"; in the
				// light theme it loads "Analyze".
				return ToImageSource(value + (darkTheme ? "_DARK" : ""));
			}
		}
	}
}
