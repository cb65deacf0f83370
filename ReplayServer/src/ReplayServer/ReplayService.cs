using System.ServiceProcess;

namespace ReplayServer
{
    /// <summary>
    /// Service allows the Windows service to be used to host the Replay server.
    /// </summary>
    partial class ReplayService : ServiceBase
    {
        public ReplayService()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which sets ServiceName to "Service1" and would
            // otherwise overwrite this name.
            this.ServiceName = ReplayServer.Server.ServiceName;
        }

        protected override void OnStart(string[] args)
        {
            Server.OnStart(args);
        }

        protected override void OnStop()
        {
            Server.OnStop();
        }
    }
}
