using System;
using System.Windows.Forms;

namespace Elrenor.Guncelle
{
    static class Program
    { 
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(params string[] args)
        {
            if (args.Length > 0)
            {
                // The first argument replaces the default mode "update".
                Mode = args[0];
            }
            if (args.Length > 1)
            {
                // Convert.ToBoolean accepts only "true" or "false" (any case); anything else
                // throws FormatException before the form opens.
                StartProgram = Convert.ToBoolean(args[1]);
            }
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            Application.Run(new Form1());
        }

        public static string Mode { get; set; } = "update";
        public static string AppPath { get; internal set; }
        public static bool StartProgram { get; set; } = false;
    }
}
