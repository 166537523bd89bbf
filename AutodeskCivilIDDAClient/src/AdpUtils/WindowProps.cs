/*
 * Holds a dialog's size limits, its current size and a nullable docking flag; SetProps copies the
 * four sizes but leaves IsDocked as it was.
 */
namespace Autodesk.Civil.IDDA.Client.AdpUtils;

using System.Diagnostics.CodeAnalysis;

public class WindowProps
{
    public int MaxWidth { get; set; }
    public int MaxHeight { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    public bool? IsDocked { get; set; }

    public void SetProps(AdpDialogWindowDimensions dimensions)
    {
        MaxWidth = dimensions.MaxWidth;
        MaxHeight = dimensions.MaxHeight;
        Width = dimensions.Width;
        Height = dimensions.Height;
    }
}
