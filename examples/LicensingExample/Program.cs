using System;
using Licensing;

namespace LicensingExample
{
    /// <summary>
    /// Checks the Chart Tamer licence as the add-in does and opens the licensing dialog.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Console.WriteLine(new License(LicenseProductType.ChartTamer).verifyLicense(true));
        }
    }
}
