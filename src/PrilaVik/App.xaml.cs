/*
 * Starts the WPF application by running the base startup handling and then creating and showing
 * the main window.
 */
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Windows.Controls;



using System.Windows.Media.Effects;
namespace PrilaVik
{
    public partial class App : Application 
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new MainWindow().Show();
        }
    }
}
