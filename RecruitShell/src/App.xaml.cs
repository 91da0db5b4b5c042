/*
 * On startup, runs the Bootstrapper, which initializes the modules and shows the shell.
 */
using System.Windows;

namespace RecruitShell
{
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            new Bootstrapper().Run();
        }
    }
}
