using System;
using System.Windows;
using Microsoft.Win32;
using System.CodeDom.Compiler;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Linq;

namespace PritaTix
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (e.Args.Count<string>() > 0)
            {
                string[] array = new string[e.Args.Count<string>()];
                for (int i = 0; e.Args.Count<string>() > i; i++)
                {
                    array[i] = e.Args[i];
                }
                for (int j = 0; array.Count<string>() > j; j++)
                {
                    if (array[j] == "-s")
                    {
                        Args[0] = "true";
                    }
                    try
                    {
                        if (array[j].Substring(0, 4) == "-lan")
                        {
                            try
                            {
                                Args[1] = Convert.ToInt32(array[j].Replace("-lan", "")).ToString();
                            }
                            catch (SystemException)
                            {
                                Args[1] = "1033";
                            }
                        }
                    }
                    catch (SystemException)
                    {
                        continue;
                    }
                }
            }
            App.Current.StartupUri = new Uri("MainWindow.xaml", UriKind.RelativeOrAbsolute);
        }

        public static string[] Args = new string[]
        {
            "",
            ""
        };
    }
}
