using System;
using System.Configuration;
using System.Windows.Forms;

namespace PriveVio
{
    internal static class Program
    {
        // The start: App.config into Islemler (which opens Islemler.Command's connection), then the invoice-line list.
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            ObredexCommon.Islemler.Ayarla(ConfigurationManager.ConnectionStrings["PriveVio"].ConnectionString, ConfigurationManager.AppSettings);
            Application.Run(new FrmListFaturaKalem(false));
        }
    }
}
