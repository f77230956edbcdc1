using System.Collections;
using System.Windows;

namespace LP_FieldSetup
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // address drop-downs: index 0 = lowest address, last = search the range
            Resources["ModbusAddressStrings"] = NumberStrings(1, 247, "Search");
            Resources["DDAAddressStrings"] = NumberStrings(192, 255, "Search");
            Resources["HartAddressStrings"] = NumberStrings(0, 63, "Search");
            // index = number of averages - 5
            Resources["NumPosAvgsStrings"] = NumberStrings(5, 64);
            // index = number of temperature sensors (up to the page's 16 rows)
            Resources["NumTempsStrings"] = NumberStrings(0, 16);
            // index = number of temperature averages - 2 (the HART frame carries it in a byte)
            Resources["NumTempAvgsStrings"] = NumberStrings(2, 255);

            foreach (string arg in e.Args)
            {
                Controller.SetFactoryMode(arg);
            }

            // the window's constructor initializes the controller
            new LP_FieldSetup.MainWindow().Show();
        }

        private static ArrayList NumberStrings(int first, int last, params string[] more)
        {
            ArrayList strings = new ArrayList();
            for (int i = first; i <= last; i++)
            {
                strings.Add(i.ToString());
            }
            strings.AddRange(more);
            return strings;
        }
    }
}
