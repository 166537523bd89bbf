using System;
using System.Drawing;
using System.Windows.Forms;

namespace C3D_BatchSave
{
    enum ErrorCode
    {
        success,
        setSupportedPathFailed,
        setTrustedPathFailed,
        setBothPathFailed,
        NotExistsKey
    }
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
#if NET
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
            Application.SetCompatibleTextRenderingDefault(false);
#if NET
            Application.SetDefaultFont(new Font(new FontFamily("Microsoft Sans Serif"), 8.25f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));
#endif

            bool isAdmin = args != null && args.Length == 1 && (args[0] == "/a" || args[0] == "/A");
            Application.Run(new MainForm(isAdmin));
        }
    }
}
