/*
 * Installs the updater as the Windows service "AktualizujPP", set to start automatically and to
 * run under LocalSystem, with its description read from resources. RunInstaller(true) lets
 * installation tools find and run this class.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.Data.Common;
using System.ServiceProcess;

namespace SYVAFEN.AKTUALIZUJ
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Sets the account the service process runs under; LocalSystem needs no user name or
        /// password.
        /// </summary>
        private System.ServiceProcess.ServiceProcessInstaller instalatorProcesuSerwisuAktualizujPP;
        private System.ServiceProcess.ServiceInstaller instalatorSerwisuAktualizujPP;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Kod generowany przez projektanta składników
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectInstaller));
            this.instalatorProcesuSerwisuAktualizujPP = new System.ServiceProcess.ServiceProcessInstaller();
            this.instalatorSerwisuAktualizujPP = new System.ServiceProcess.ServiceInstaller();
            // 
            // instalatorProcesuSerwisuAktualizujPP
            // 
            this.instalatorProcesuSerwisuAktualizujPP.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.instalatorProcesuSerwisuAktualizujPP.Password = null;
            this.instalatorProcesuSerwisuAktualizujPP.Username = null;
            // 
            // instalatorSerwisuAktualizujPP
            // 
            this.instalatorSerwisuAktualizujPP.Description = resources.GetString("instalatorSerwisuAktualizujPP.Description");
            this.instalatorSerwisuAktualizujPP.DisplayName = "Aktualizacja Programu Płatnik";
            this.instalatorSerwisuAktualizujPP.ServiceName = "AktualizujPP";
            this.instalatorSerwisuAktualizujPP.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.instalatorProcesuSerwisuAktualizujPP,
            this.instalatorSerwisuAktualizujPP});

        }
#endregion
    }
}
