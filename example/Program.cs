using System;
using System.Windows.Forms;
using MelteRio.Market;

namespace MelteRio.Example
{
    /// <summary>
    /// The library as a product uses it: the update check, then the "All products" window.
    /// Arguments: the product's name and version, e.g. StatUs 1.0.0.0.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args) {
            var productName = args.Length > 0 ? args[0] : "StatUs";
            var productVersion = Version.Parse(args.Length > 1 ? args[1] : "1.0.0.0");

            var newVersion = UpdateChecker.GetNewVersion(productName, productVersion);
            Console.WriteLine(newVersion != null
                ? "Новая версия " + newVersion.Name + " " + newVersion.Version + ": " + newVersion.Link
                : "Новой версии " + productName + " нет");

            Application.EnableVisualStyles();
            Application.Run(new MelteRioAppsForm(productName, productVersion));
        }
    }
}
