/*
 * Turns command-line arguments into static flags and StartInit connection settings, then runs the
 * Windows Forms UI built on Form1. Exact short switches set boolean flags. Arguments starting with
 * IP:, TEL:, PASS: or CONNECT fill StartInit or set autoConnect. IP: and TEL: apply only while
 * StartInit.Mode is still 0, so the first valid one wins. A parse failure shows a message and
 * resets Mode. The results stay in public static fields for the rest of the program.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;

namespace GalmeBex
{
    static class Program
    {
        public const string version = "0.12.2.1";
        public const string unAuthorisationProg = "";
        public const string progName = "PrineNex-03";
        public const int structVersionID = 5;
        public static string[] argS;

        /// <summary>
        /// Every field here is static, so the struct works as one global settings record. Mode 0
        /// means no connection target was parsed, 1 means an IP target and 2 means a phone number.
        /// </summary>
        public struct StartInit
        {
            public static int Mode = 0;
            public static IPAddress IP = null;
            public static ushort Port = 0;
            public static bool GPRSTCPMode = false;
            public static string NRTel = "";
            public static string User = "";
            public static string Pass = "";
        }

        public static bool engineerMode = false;
        public static bool passwordWrite = false;
        public static bool modemFirmwareUpgrade = false;
        public static bool getUnAuthorisationProg = false;
        public static bool atMode = false;
        public static bool exitEdit = false;
        public static bool exitNow = false;
        public static bool autoConnect = false;
        

        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Short switches such as "e" or "at" are matched exactly and case-sensitively. The
            // prefixed forms are compared after ToUpper, so "ip:" is accepted as well.
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "e":
                        engineerMode = true;
                        break;
                    case "mf":
                        modemFirmwareUpgrade = true;
                        break;
                    case "ua":
                        getUnAuthorisationProg = true;
                        break;
                    case "at":
                        atMode = true;
                        break;
                    default:
                        try
                        {
                            if (args[i].ToUpper().IndexOf("IP:") == 0)
                            {
                                // format IP:adres:port:TCP
                                if (StartInit.Mode == 0)
                                {
                                    int pointer = 0;
                                    string tempStr = args[i].Substring("IP:".Length);
                                    string tempS = tempStr.Substring(0, tempStr.IndexOf(":", pointer) - pointer);
                                    if (IPAddress.TryParse(tempS, out StartInit.IP) == false)
                                    {
                                        throw (new Exception("Niepoprawny numer IP"));
                                    }
                                    // Continuing the example, pointer becomes 13 and the port text
                                    // is 5000. Pointer then becomes 17, which is the colon, so
                                    // Substring(pointer + 1) yields TCP.
                                    pointer += tempS.Length + 1;
                                    tempS = tempStr.Substring(pointer, tempStr.IndexOf(":", pointer) - pointer);
                                    if (ushort.TryParse(tempS, out StartInit.Port) == false)
                                    {
                                        throw (new Exception("Niepoprawny numer portu"));
                                    }
                                    pointer += tempS.Length;
                                    tempS = tempStr.Substring(pointer + 1);
                                    // The transport is compared case-sensitively, so only TCP or
                                    // UDP in capitals is accepted.
                                    if (tempS == "TCP")
                                    {
                                        StartInit.GPRSTCPMode = true;
                                    }
                                    else if (tempS == "UDP")
                                    {
                                        StartInit.GPRSTCPMode = false;
                                    }
                                    else
                                    {
                                        throw (new Exception("Błędny tryb GPRS"));
                                    }
                                    // Mode is set only after the address, port and transport have
                                    // all parsed. A partly bad argument may already have written
                                    // IP or Port before failing.
                                    StartInit.Mode = 1;
                                }
                            }
                            else if (args[i].ToUpper().IndexOf("TEL:") == 0)
                            {
                                // format TEL:numer
                                if (StartInit.Mode == 0)
                                {
                                    StartInit.NRTel = args[i].Substring("TEL:".Length);
                                    StartInit.Mode = 2;
                                }
                            }
                            else if (args[i].ToUpper().IndexOf("PASS:") == 0)
                            {
                                // The form is PASS:user:password. For PASS:2:abc, User is 2 and
                                // Pass is abc. Everything after the second colon becomes the
                                // password, colons included. A non-numeric user makes
                                // Convert.ToInt32 throw, which is reported like a user above 4.
                                string tmp = args[i].Substring("PASS:".Length);
                                string temS = tmp.Substring(0, tmp.IndexOf(":"));
                                if (Convert.ToInt32(temS) > 4)
                                {
                                    throw (new Exception());
                                }
                                StartInit.User = temS;
                                StartInit.Pass = tmp.Substring(temS.Length + 1);
                                passwordWrite = true;
                            }
                            else if (args[i].ToUpper().IndexOf("CONNECT") == 0)
                            {
                                autoConnect = true;
                                
                            }
                        }
                        catch
                        {
                            // Setting Mode back to 0 means a failed IP: argument counts as no
                            // target. A later IP: or TEL: argument can then still be taken.
                            MessageBoxEx.Show("Niepoprawny parametr wejściowy: " + args[i]);
                            StartInit.Mode = 0;
                        }
                        break;
                }
            }

            // The raw argument array is kept unchanged alongside the parsed values.
            argS = args;

            // This turns off the InvalidOperationException that Windows Forms raises when a
            // control is accessed from a thread other than the one that created it.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An exception escaping the message loop is shown with its message and stack trace.
            // Main then returns and the process ends.
            try
            {
                Application.Run(new Form1());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd w obsłudze programu\n\n" + ex.Message + "\n" + ex.StackTrace);
                
            }
        }
    }
}
