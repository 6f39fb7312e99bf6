/*
 * Runs a single HDDSMARTInfoService instance under the Windows service control manager, and
 * provides the installer that registers it to start automatically under the LocalSystem account.
 */
using System.ServiceProcess;
using System.ComponentModel;
using System.Management;
using System.Configuration.Install;
using System.Configuration;
using System.Collections.Generic;


namespace HDDSMARTInfoService
{
    static class Program
    {
        // The main entry point for the process
        static void Main()
        {
            ServiceBase[] ServicesToRun;
         
            ServicesToRun = new ServiceBase[] { new HDDSMARTInfoService() };

            // Blocks until every service in the array has stopped.
            ServiceBase.Run(ServicesToRun);
        }
    }

	/// <summary>
	/// Lets installation tools such as installutil find and run this installer from the assembly.
	/// </summary>
	[RunInstaller(true)]
	public class ProjectInstaller : System.Configuration.Install.Installer
	{
        private System.ServiceProcess.ServiceProcessInstaller HDDSMARTInfoServiceProcessInstaller;
		private System.ServiceProcess.ServiceInstaller HDDSMARTInfoServiceInstaller;
	
		private System.ComponentModel.IContainer components = null;

		public ProjectInstaller()
		{      
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
            base.Dispose( disposing );
		}
        
        #region Component Designer generated code
		private void InitializeComponent()
		{
            this.HDDSMARTInfoServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.HDDSMARTInfoServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // HDDSMARTInfoServiceProcessInstaller
            // 
            this.HDDSMARTInfoServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.HDDSMARTInfoServiceProcessInstaller.Password = null;
            this.HDDSMARTInfoServiceProcessInstaller.Username = null;
            // 
            // HDDSMARTInfoServiceInstaller
            // 
            this.HDDSMARTInfoServiceInstaller.ServiceName = "RENVILOR HDD SMART Info Service";
            this.HDDSMARTInfoServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.HDDSMARTInfoServiceProcessInstaller,
            this.HDDSMARTInfoServiceInstaller});
		}
		#endregion
	}
}
