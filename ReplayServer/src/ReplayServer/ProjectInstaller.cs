/*
 * Registers the program as a Windows service that runs under the local system account and starts
 * automatically. Once installation finishes, it starts the service if the service is stopped or
 * stopping.
 */
using System;                                                                                      
using System.Configuration.Install;
using System.Security;
using System.ServiceProcess;

namespace ReplayServer
{
    [System.ComponentModel.RunInstallerAttribute(true)]    
    public partial class ProjectInstaller : System.Configuration.Install.Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after the service is registered. The controller is looked up by the installer's
        /// service name, so both must keep the same name.
        /// </summary>
        private void serviceInstaller1_AfterInstall(object sender, InstallEventArgs e) 
        {
            // Make sure the service has actually been started.
            using (ServiceController sc = new ServiceController(serviceInstaller1.ServiceName))
            {
                // A service that is Running or StartPending is left as it is.
                if (sc.Status.Equals(ServiceControllerStatus.Stopped) || sc.Status.Equals(ServiceControllerStatus.StopPending)) 
                {
                    sc.Start();
                }
            }
        }
    }
}
