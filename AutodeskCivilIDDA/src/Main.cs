/*
 * Runs when AutoCAD loads the extension: if Utils.CheckRequiredModules passes, it calls
 * Ribbon.Initialize and logs a loaded message; otherwise nothing happens.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Resources;
using Autodesk.Civil.IDDA.UI;

namespace Autodesk.Civil.IDDA;

public class Main : IExtensionApplication
{
    public void Initialize()
    {
        if (Utils.CheckRequiredModules())
        {
            Ribbon.Initialize();
            Logger.LogInfo(Resources.Resources.DRAINAGE_INTEGRATION_LOADED);
        }
    }

    public void Terminate()
    {
    }
}
