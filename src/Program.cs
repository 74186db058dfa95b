/*
 * Chooses the UI culture from an optional first argument or from the current culture, maps known
 * locale groups to one culture each, and then starts the main form.
 */
using System.Globalization;
using System.Threading;

namespace TellMeColor
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            CultureInfo culture;
            // Only these four codes are accepted; with any other argument, or none, the UI culture
            // is left alone and the regional culture is read instead.
            if (args.Length > 0 && (args[0] == "en" || args[0] == "zh" || args[0] == "ja-JP" || args[0] == "ja"))
            {
                //修改程序语言
                culture = CultureInfo.GetCultureInfo(args[0]);
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            else
            {
                culture = CultureInfo.CurrentCulture;
            }

            //区域修改语言
            switch (culture.LCID)
            {
                // Any identifier in a group is replaced by that group's single culture, which is
                // applied as the UI culture; identifiers outside both groups keep what was set
                // above.
                case 17:
                case 1041:
                    culture = CultureInfo.GetCultureInfo(1041);
                    Thread.CurrentThread.CurrentUICulture = culture;
                    break;

                case 4:
                case 1028:
                case 2052:
                case 3076:
                case 4100:
                case 5124:
                case 30724:
                case 31748:
                    culture = CultureInfo.GetCultureInfo(30724);
                    Thread.CurrentThread.CurrentUICulture = culture;
                    break;
            }
            ApplicationConfiguration.Initialize();
            // Runs the message loop that the low-level hook callback depends on.
            Application.Run(new MainForm());
        }
    }
}
