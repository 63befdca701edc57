/*
 * Checks the launch arguments, then initializes the NEO_CEPH_CL_TWAIN_UI layer, registers a close
 * callback and shows the main window modally. Whatever path startup takes, the finally block
 * closes and uninitializes that layer and shuts the application down.
 */
using System;
using System.Linq;
using System.Windows;

namespace LanvoTor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private const string DSID = "{28F65699-9361-459a-B4C8-099C25C76AF7}";

        /// <summary>
        /// Held in a field so the registered delegate stays referenced while the application runs.
        /// </summary>
        private NEO_CEPH_CL_TWAIN_UI.DSUI_Callback m_Callback;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                string[] strList = Environment.GetCommandLineArgs();
                // Element 0 is the executable path, so this requires exactly two arguments, the
                // second being "4371".
                if (strList.Count() != 3 || strList[2] != "4371")
                {
                    // This early return still runs the finally block, so close, uninitialize and
                    // shutdown happen here too.
                    return;
                }
                m_Callback = new NEO_CEPH_CL_TWAIN_UI.DSUI_Callback(DSUI_Callback);
                NEO_CEPH_CL_TWAIN_UI.DSUI_Initialize(Environment.CommandLine, DSID);
                NEO_CEPH_CL_TWAIN_UI.DSUI_RegisterCallback(m_Callback);
                var Wnd = LanvoTor.MainWindow.CreateWindow();
                // The dialog is skipped when the window comes back with iCloseFlg set to 1.
                if (Wnd.iCloseFlg != 1)
                {
                    Wnd.ShowDialog();
                }
            }
            catch (Exception Exc)
            {
                AdrException.Process(Exc);
            }
            finally
            {
                NEO_CEPH_CL_TWAIN_UI.DSUI_CloseDS();
                NEO_CEPH_CL_TWAIN_UI.DSUI_Uninitialize();
                this.Shutdown();
            }
        }

        private void DSUI_Callback(NEO_CEPH_CL_TWAIN_UI.DSUI_Callback_State state)
        {
            switch (state)
            {
                // Any other state is ignored.
                case NEO_CEPH_CL_TWAIN_UI.DSUI_Callback_State.CLOSE_UI_REQUEST:
                    this.Shutdown();
                    break;
            }
        }

	}
}
