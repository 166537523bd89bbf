using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Internal;

namespace Autodesk.Civil.IDDA.UI
{
	/// <summary>
	/// The source the ribbon button's image bindings read: Images[name] gives the named bitmap of the
	/// host's current color theme (COLORTHEME 1 is the light theme).
	/// </summary>
	internal class ObservableThemedImageSource
	{
		public static ObservableThemedImageSource Instance { get; } = new ObservableThemedImageSource();

		public ThemedResourceImageSource Images { get; } = new ThemedResourceImageSource();

		public ColorThemeEnum CurrentTheme =>
			(short)Application.GetSystemVariable("COLORTHEME") == 1 ? ColorThemeEnum.kLight : ColorThemeEnum.kDark;
	}
}
