/*
 * Starts the Windows Forms application. Main turns on visual styles, then replaces the process
 * default culture with the configured language before any form exists, and runs a splash-screen
 * application shell. The shell shows SplashFrm for at least one second while it builds Form1, and
 * it passes a .cts file from the command line to Form1 through a static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvmeLix;
using System.Globalization;
using Microsoft.VisualBasic.ApplicationServices;

namespace CTS04Config
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Visual style and text rendering settings must be applied before any window is
            // created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The culture is set before SplashApp runs, so the splash screen and main form are
            // created under the configured language.
            SetDefaultCulture(new CultureInfo(AppConstants.Configuration.Language));

            SplashApp app = new SplashApp();
            app.Run(args);
        }

        static void SetDefaultCulture(CultureInfo culture)
        {
            // A CultureInfo built with new is writable, so this NaN text is used wherever this
            // culture formats numbers.
            culture.NumberFormat.NaNSymbol = "NaN";

            var type = typeof(CultureInfo);
            try
            {
                // CultureInfo has no public setter for the user default culture, so its private
                // static fields are written through reflection.
                type.InvokeMember("s_userDefaultCulture",
                                      System.Reflection.BindingFlags.SetField |
                                      System.Reflection.BindingFlags.NonPublic |
                                      System.Reflection.BindingFlags.Static,
                                      null, culture, new object[] { culture });
                type.InvokeMember("s_userDefaultUICulture",
                                      System.Reflection.BindingFlags.SetField |
                                      System.Reflection.BindingFlags.NonPublic |
                                      System.Reflection.BindingFlags.Static,
                                      null, culture, new object[] { culture });
            }
            catch { }

            try
            {
                // A second set of field names, tried in its own try block so it runs whatever the
                // first block did.
                type.InvokeMember("m_userDefaultCulture",
                                      System.Reflection.BindingFlags.SetField |
                                      System.Reflection.BindingFlags.NonPublic |
                                      System.Reflection.BindingFlags.Static,
                                      null, culture, new object[] { culture });
                type.InvokeMember("m_userDefaultUICulture",
                                      System.Reflection.BindingFlags.SetField |
                                      System.Reflection.BindingFlags.NonPublic |
                                      System.Reflection.BindingFlags.Static,
                                      null, culture, new object[] { culture });
            }
            catch { }
        }

        public class SplashApp : WindowsFormsApplicationBase
        {
            public SplashApp()
            {
                // Value in milliseconds, so the splash stays open for at least one second even if
                // the main form is ready sooner.
                MinimumSplashScreenDisplayTime = 1000;
            }

            protected override void OnCreateSplashScreen()
            {
                SplashScreen = new SplashFrm();
            }
            protected override void OnCreateMainForm()
            {
                // Copies the read-only CommandLineArgs collection into an array.
                var args = new List<string>(this.CommandLineArgs).ToArray();
                // The match is exact and case-sensitive, so "setup.cts" opens the file but
                // "setup.CTS" does not; only the first argument is checked.
                if (args.Length > 0 && System.IO.Path.GetExtension(args[0]) == ".cts")
                    Form1.CfgToLoad = args[0];
                else
                    Form1.CfgToLoad = null;

                // CfgToLoad is set before this constructor call, including the null reset, so the
                // form never sees a path left over from an earlier run.
                Form1 form = new Form1();
                // The helpers are initialized with the new form before the form becomes MainForm
                // and is shown.
                CommonHelpers.Initialize(AppConstants.BusyService, form);
                
                MainForm = form;
            }
        }
    }
}
