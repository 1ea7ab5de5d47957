using System;
using System.Windows.Forms;
using log4net.Config;

namespace PrinoVex.Migration.Dedupe
{
    static class Program
    {
        /// <summary>
        /// The main entry point: log4net is configured from App.config, then the main window runs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            XmlConfigurator.Configure();
            Application.Run(new Mainfrm());
        }
    }
}
