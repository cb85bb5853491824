/*
 * Static properties give the licensing dialogs' fixed status, button and link texts and their
 * images; each image getter builds a new blank bitmap on every read, so two reads never share one
 * object.
 */
using System.Drawing;

namespace Dialog.Properties
{
    /// <summary>
    /// The licensing dialogs' texts and images. The images are blank placeholders of the size their
    /// picture boxes show.
    /// </summary>
    internal static class Resources
    {
        internal static string statusMessageLicenseBasic => "Licensed: MicroCharts Basic license.";
        internal static string statusMessageLicenseProfessional => "Licensed: MicroCharts Professional license.";
        internal static string statusMessageLicensePremium => "Licensed: MicroCharts Premium license.";
        internal static string statusMessageLicenseChartTamer => "Licensed: ChartTamer license.";
        /// <summary>
        /// Starts with a space and carries no number, so it reads right only after a count placed
        /// in front: 14 gives "14 trial days remaining".
        /// </summary>
        internal static string statusMessageTrialRemainingDays => " trial days remaining";
        internal static string statusMessageTrialRemainingDaysNotValid => "The trial period has expired.";
        internal static string purchaseOnlineButtonChartTamer => "Purchase ChartTamer online";
        internal static string uriCountOfProcesors => "https://www.jalrinia.net/licensing/processors";
        internal static string uriPurchaseOnline => "https://www.jalrinia.net/purchase";

        internal static Bitmap MicroChartsSplashSmall => new Bitmap(458, 54);
        internal static Bitmap MicroChartsSplashBig => new Bitmap(419, 231);
        internal static Bitmap SplashSmall => new Bitmap(458, 54);
        internal static Bitmap SplashBig => new Bitmap(419, 231);
    }
}
