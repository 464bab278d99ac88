/*
 * Drives a GSM modem attached to the device through AT commands: it unlocks the SIM, lists visible
 * cells, and sets or clears a cell lock filter. Each exchange runs on a thread-pool worker through
 * one ATProtocol built over the device's communication channel, and results reach the controls
 * only through InvokeIfOpen. Load enables Init after four seconds. Scan, Save and Restore defaults
 * start disabled and are enabled only by a successful Init, which also sets isInitialized. Closing
 * the form sets the stop event that was handed to the protocol at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using EvmeLix;
using EvmeLix.GazModem;

using CTS04Config.Firmware;

namespace CTS04Config.ServiceFunctions
{
    public partial class BTSCfgFrm : Form
    {
        ICTS04Device device;
        /// <summary>
        /// Every caller treats a null answer from GetAnswer as a failed command; the protocol is
        /// given a 10-second timeout.
        /// </summary>
        ATProtocol atProtocol;
        /// <summary>
        /// Created unset and set only in OnFormClosed, so it stays set for the rest of the form's
        /// life.
        /// </summary>
        ManualResetEvent stopEvent;
        /// <summary>
        /// Form creation time; btnInit_Click measures from it so the modem is not addressed too
        /// soon after the form opens.
        /// </summary>
        DateTime initTime;
        /// <summary>
        /// Written by the Init worker and read by the Save and Restore workers; once true it is
        /// never cleared.
        /// </summary>
        bool isInitialized;
        /// <summary>
        /// Offered as the prefilled text in both PIN prompts.
        /// </summary>
        string defaultPin;

        public BTSCfgFrm(ICTS04Device device, string defaultPin)
        {
            InitializeComponent();

            this.device = device;
            this.stopEvent = new ManualResetEvent(false);
            // The device must also implement IUpgradableDevice, or this cast throws
            // InvalidCastException inside the constructor.
            this.atProtocol = new ATProtocol(
                ((IUpgradableDevice)device).DataProtocol.CommunicationChannel,
                TimeSpan.FromSeconds(10),
                stopEvent);
            this.defaultPin = defaultPin;
            this.initTime = DateTime.Now;
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            lblGSM.Text = "";
            btnScan.Enabled = false;
            ThreadPool.QueueUserWorkItem(w =>
            {
                //pobieramy aktywne BTS
                string currentBTS = atProtocol.GetAnswer("at+creg?");
                if(currentBTS == null)
                {
                    InvokeIfOpen(delegate()
                    {
                        MessageBox.Show(this,
                            "Polecenie nie zostało poprawnie obsłużone!",
                            "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnScan.Enabled = true;
                    });
                    return;
                }
                // With registration reporting in mode 2 (set by Init), stat 1 is followed by
                // location data, which the label shows. Example: "+CREG:
                // 2,1,\"1A2B\",\"3C4D\"\r\nOK\r\n" gives "\"1A2B\",\"3C4D\"". IndexOf is taken on
                // the unmodified string, which works because the removed OK tail comes after the
                // match.
                if (currentBTS.Contains("+CREG: 2,1,"))
                {
                    InvokeIfOpen(delegate()
                    {
                        lblGSM.Text = "Active BTS: " +
                            currentBTS
                            .Replace("\r\nOK\r\n", "")
                            .Substring(currentBTS.IndexOf("+CREG: 2,1,") + 11)
                            .Trim();
                    });
                }

                // Only answer lines starting with "Operator:" become list items; any other lines
                // are dropped.
                string answer = atProtocol.GetAnswer("at+cnetscan=1");
                if (answer == null)
                {
                    InvokeIfOpen(delegate()
                    {
                        MessageBox.Show(this,
                            "Polecenie nie zostało poprawnie obsłużone!",
                            "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnScan.Enabled = true;
                    });
                    return;
                }
                string[] lines = answer.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                var operators = lines.Where(z => z.StartsWith("Operator:"));
                List<string> selectedIs = new List<string>();
                if (operators != null && operators.Count() > 0)
                {
                    //zapytanie o obecnie ustawione ID komórek
                    string answer2 = atProtocol.GetAnswer("at*celllock?");
                    if (answer2 != null)
                    {
                        answer2 = answer2.Replace("\r\nOK\r\n", "").Trim();
                        string[] lines2 = answer2.Split(new char[] { ':' });
                        if (lines2.Length == 2)
                        {
                            string[] numbers = lines2[1].Split(new char[] { ',' });
                            // Accepted only when the lock is on ("1") and the declared count
                            // matches the ids that follow. Example: "<prefix>: 1,2,1234,5678"
                            // splits into [" 1","2","1234","5678"]; 2 == 4-2, so selectedIs
                            // becomes ["1234","5678"]. Otherwise the list stays empty.
                            if (numbers.Length > 2 &&
                                numbers[0].Trim() == "1" && (int.Parse(numbers[1]) == numbers.Length - 2))
                            {
                                for (int idx = 2; idx < numbers.Length; ++idx)
                                {
                                    selectedIs.Add(numbers[idx].Trim());
                                }
                            }
                        }
                    }
                }

                InvokeIfOpen(delegate()
                {
                    // Replaces the list with the scanned lines. An item is checked when its last
                    // four characters parse to a locked id, e.g. a line ending ",1234" matches
                    // "1234"; an id shorter than four digits leaves a comma in the slice, so it
                    // never parses and stays unchecked.
                    checkBoxList1.DataSource = operators.ToList();
                    for (int idx = 0; idx < checkBoxList1.Items.Count; ++idx)
                    {
                        checkBoxList1.SetItemChecked(idx, false);
                        foreach (var ibs in selectedIs)
                        {
                            int cellId;
                            if (int.TryParse(new string(checkBoxList1.Items[idx].ToString().Trim()
                                .TakeLast(4).ToArray()), out cellId) && cellId == int.Parse(ibs))
                            {
                                checkBoxList1.SetItemChecked(idx, true);
                            }
                        }
                    }
                    btnScan.Enabled = true;
                });
            });
        }

        /// <summary>
        /// Sends the lock-off command only after a successful Init; otherwise it just re-enables
        /// the button, with no message.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            button2.Enabled = false;
            ThreadPool.QueueUserWorkItem(w =>
            {
                if (isInitialized)
                {
                    string answer = atProtocol.GetAnswer("at*celllock=0");
                    if (answer == null)
                    {
                        InvokeIfOpen(delegate()
                        {
                            MessageBox.Show(this,
                                "Polecenie nie zostało poprawnie obsłużone!",
                                "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                    }
                    else
                    {
                        InvokeIfOpen(delegate()
                        {
                            MessageBox.Show(this,
                                "Wyłączono filtrowanie BTS",
                                "Operacja udana", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        });
                    }
                }
                InvokeIfOpen(delegate()
                {
                    button2.Enabled = true;
                });
            });
        }

        /// <summary>
        /// Nothing is sent, and no message is shown, when Init has not succeeded or nothing is
        /// checked.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            button1.Enabled = false;
            ThreadPool.QueueUserWorkItem(w =>
            {
                if (isInitialized)
                {
                    if (checkBoxList1.CheckedItems.Count > 0)
                    {
                        var cbb = checkBoxList1.CheckedItems.Select(z => z.ToString());
                        List<string> ibss = new List<string>();
                        foreach (var z in cbb)
                        {
                            int id;
                            // Uses the same last-four-characters rule as the scan. Items that do
                            // not parse are skipped, so the count sent always equals the ids sent.
                            // Example: items ending 1234 and 5678 give
                            // "at*celllock=1,2,1234,5678", the format the scan parses back.
                            if (int.TryParse(new string(z.Trim().TakeLast(4).ToArray()), out id))
                                ibss.Add(id.ToString());
                        }
                        string answer = atProtocol.GetAnswer("at*celllock=1," + ibss.Count() + "," + string.Join(",", ibss));
                        if (answer == null)
                        {
                            InvokeIfOpen(delegate()
                            {
                                MessageBox.Show(this,
                                    "Polecenie nie zostało poprawnie obsłużone!",
                                    "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            });
                        }
                        else
                        {
                            InvokeIfOpen(delegate()
                            {
                                MessageBox.Show(this,
                                    "Ustawiono filtrowanie BTS",
                                    "Operacja udana", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            });
                        }
                    }
                }
                InvokeIfOpen(delegate()
                {
                    button1.Enabled = true;
                });
            });
        }

        private void btnInit_Click(object sender, EventArgs e)
        {
            btnInit.Enabled = false;
            ThreadPool.QueueUserWorkItem(w =>
            {
                try
                {
                    var delta = DateTime.Now - initTime;
                    // Example: if 2 s have passed it sleeps 4 s, so the first command goes out
                    // about 6 s after the form was created.
                    if (delta < TimeSpan.FromSeconds(5))
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(6) - delta);
                    }
                    // The first bare "at" answer is ignored; only the PIN status query is checked.
                    atProtocol.GetAnswer("at");
                    string answer = atProtocol.GetAnswer("at+cpin?");
                    if (answer == null)
                    {
                        InvokeIfOpen(delegate()
                        {
                            MessageBox.Show(this,
                                "Polecenie nie zostało poprawnie obsłużone!",
                                "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                        return;
                    }
                    else if (answer.Contains("SIM PIN"))
                    {
                        //Sim locked
                        string pin = Microsoft.VisualBasic.Interaction.InputBox(
                            "Wprowadź kod PIN karty SIM",
                            "Karta SIM wymaga pinu",
                            defaultPin);
                        // An empty, cancelled or non-digit entry ends Init silently; finally still
                        // re-enables the button. Any non-null answer to the PIN command is taken
                        // as success.
                        if (string.IsNullOrEmpty(pin) || !pin.All(char.IsDigit)) return;
                        //check PIN
                        string ollanswer = "at+cpin=" + pin;
                        answer = atProtocol.GetAnswer(ollanswer);
                        if (answer == null)
                        {
                            InvokeIfOpen(delegate()
                            {
                                MessageBox.Show(this,
                                    "Polecenie nie zostało poprawnie obsłużone!",
                                    "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            });
                            return;
                        }
                    }
                    else if (answer.Contains("SIM PUK"))
                    {
                        //Sim locked
                        string puk = Microsoft.VisualBasic.Interaction.InputBox(
                            "Wprowadź kod PUK karty SIM",
                            "Karta SIM zablokowana");
                        // Same silent exit as the PIN prompt, for both the PUK and the new PIN
                        // entered below.
                        if (string.IsNullOrEmpty(puk) || !puk.All(char.IsDigit)) return;
                        //check PUK
                        string answerPin = Microsoft.VisualBasic.Interaction.InputBox(
                            "Wprowadź nowy kod PIN karty SIM",
                            "Karta SIM",
                            defaultPin);
                        if (string.IsNullOrEmpty(answerPin) || !answerPin.All(char.IsDigit)) return;
                        // Sends PUK and new PIN in one command, e.g. "at+cpin=12345678,1234".
                        string ollanswer = "at+cpin=" + puk + "," + answerPin;
                        answer = atProtocol.GetAnswer(ollanswer);
                        if (answer == null)
                        {
                            InvokeIfOpen(delegate()
                            {
                                MessageBox.Show(this,
                                    "Polecenie nie zostało poprawnie obsłużone!",
                                    "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            });
                            return;
                        }
                        InvokeIfOpen(delegate()
                        {
                            MessageBox.Show(this,
                                "Zmieniono PIN karty SIM na: " + answerPin,
                                "Operacja udana", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        });
                    }
                    else if (!answer.Contains("READY"))
                    {
                        InvokeIfOpen(delegate()
                        {
                            MessageBox.Show(this,
                                "Polecenie AT+CPIN? nie zostało poprawnie obsłużone!",
                                "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                        return;
                    }
                    //ustawiamy tryb rozszerzony ustawiania GSM
                    atProtocol.GetAnswer("at+creg=2");
                    atProtocol.GetAnswer("at+creg?");
                    atProtocol.GetAnswer("at+ceng=1,1");
                    // Set only after the SIM is unlocked or ready and setup has been sent, which
                    // is what Save and Restore defaults check.
                    isInitialized = true;

                    InvokeIfOpen(delegate()
                    {
                        btnScan.Enabled = true;
                        button1.Enabled = true;
                        button2.Enabled = true;
                        button3.Enabled = true;
                    });
                }
                catch (Exception exc)
                {
                    // Exceptions from any command or prompt stop Init here without setting
                    // isInitialized.
                    Helpers.ShowExceptionMessage(this, exc);
                }
                finally
                {
                    // Runs on the early returns too, so Init can always be retried.
                    InvokeIfOpen(delegate()
                    {
                        btnInit.Enabled = true;
                    });
                }
            });
        }

        private void button3_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this,
                "Zdejmij złącze OPTO-GAZ z urządzenia! W innym wypadku urządzenie będzie nadal pracowało w trybie komunikacji z modemem, uniemożliwiając komunikację z urządzeniem programowi konfiguracyjnemu.",
                "Zdejmij optozłącze", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // The warning is always shown before the form closes.
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Signals the stop event held by the ATProtocol before the base close handling runs.
            stopEvent.Set();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Runs the action on the UI thread and blocks the worker until it completes. Exceptions
        /// raised because the form was closed meanwhile are swallowed, so late workers end quietly;
        /// any other InvalidOperationException still propagates.
        /// </summary>
        private void InvokeIfOpen(MethodInvoker action)
        {
            try
            {
                if (!IsDisposed) Invoke(action);
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) when (IsDisposed || Disposing || !IsHandleCreated) { }
        }

        private void BTSCfgFrm_Load(object sender, EventArgs e)
        {
            // The 4-second wait keeps Init disabled right after opening; btnInit_Click adds its
            // own wait based on initTime.
            ThreadPool.QueueUserWorkItem(w =>
            {
                Thread.Sleep(4000);
                InvokeIfOpen(delegate()
                {
                    btnInit.Enabled = true; ;
                });
            });
        }
    }
}
