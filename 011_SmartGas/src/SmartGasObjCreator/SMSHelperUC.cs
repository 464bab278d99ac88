/*
 * Builds, sends, receives and decodes binary SMS messages through a serial modem, shown as a
 * WinForms panel. Start opens the port on a thread-pool thread, creates the modem and subscribes
 * to its received-message event; Stop closes and disposes the connection and unsubscribes. Sent
 * and received messages are wrapped and appended to the list box, and its selection drives the
 * decoded view in the read-only text box. A pasted PDU string can also be decoded offline through
 * a separate PDU library, and Generate encodes the hex user data into a PDU string. The modem and
 * comm fields are shared by the Start, Stop and send handlers and stay null until Start's
 * background work runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.UI;
using EvmeLix.WinForms;
using NLog;
using SmartGas.DatagramLayer.ModemSenderReceiver.SMS;
using SmartGas.WinForms.Helpers;
using System.Threading;

namespace SmartGasObjCreator
{
    [SmartGasHelperModule(typeof(SmartGas.WinForms.Properties.Resources), "SMSPDU", "", 90)]
    public partial class SMSHelperUC : UserControl
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Assigned on a thread-pool thread in btnStart_Click and read on the UI thread by Stop and
        /// the send handler.
        /// </summary>
        private WavecommModem modem;
        private ICommunication comm;

        /// <summary>
        /// Replaces designer texts with resource strings, sets starting values, binds list display
        /// to the wrapper, and shows only Start until a port has opened.
        /// </summary>
        public SMSHelperUC ()
		{
            InitializeComponent();

            this.label19.Text = SmartGas.WinForms.Properties.Resources.SMSy;
            this.chckSMSReport.Text = SmartGas.WinForms.Properties.Resources.RaportSMS;
            this.button5.Text = SmartGas.WinForms.Properties.Resources.ParsujSMSAPDU;
            this.btnSTOP.Text = "Stop";
            this.btnStart.Text = "Start";
            this.label18.Text = "PIN";
                        
            this.button4.Text = SmartGas.WinForms.Properties.Resources.WyślijSMSBin;
            this.btnGeneratePDU.Text = SmartGas.WinForms.Properties.Resources.Generuj;
            this.label16.Text = "SMS PDU";
            this.label15.Text = "User data";
            this.label14.Text = "Receiver number";            
            

            // Only the second assignment takes effect, so the box starts with the number without a
            // leading plus.
            this.txtReceiverNbr.Text = "+48500000001";
            this.txtReceiverNbr.Text = "48500000002";
            // Hex text; the send and generate handlers convert it to bytes, so "0001" becomes two
            // bytes.
            this.txtUserData.Text = "0001";

            // Each list item shows SMSMessageWrapper.Description.
            this.listBox1.DisplayMember = "Description";
            this.listBox1.ValueMember = "Message";

            this.btnStart.Visible = true;
            this.btnSTOP.Visible = false;
            button4.Visible = false;
        }
        
        /// <summary>
        /// The modem may raise this off the UI thread, so the list is updated through Invoke;
        /// selecting the new last item fires SelectedIndexChanged, which renders it. Failures,
        /// including in Invoke, are logged and shown.
        /// </summary>
        void modem_SMSReceived(object sender, SMSArgs e)
        {
            try
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    this.listBox1.Items.Add(new SMSMessageWrapper(e.SMS));
                    this.listBox1.SelectedIndex = listBox1.Items.Count - 1;
                }));

            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                Helpers.ShowExceptionMessage(this, ex);
            }
        }
        

        /// <summary>
        /// Renders a modem-side message: raw PDU, timestamp, sender and destination lines only when
        /// present, then header-less user data converted from hex. Null clears the box, which is
        /// what a cleared selection needs.
        /// </summary>
        void ParseSMS(GsmLink.SmsMessage sms)
        {
            if (sms != null)
            {
                this.txtAnswSMS.Text = "PDU:\r\n" + sms.PDUStr + "\r\n";
                this.txtAnswSMS.Text += sms.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss");
                if (!string.IsNullOrEmpty(sms.Sender))
                {
                    this.txtAnswSMS.Text += "\r\nFrom: " + sms.Sender;
                }

                if (!string.IsNullOrEmpty(sms.Destination))
                {
                    this.txtAnswSMS.Text += "\r\nTo: " + sms.Destination;
                }
                this.txtAnswSMS.Text += "\r\nUser data:\r\n" + HexHelpers.HexToString(sms.UserDataWithoutHdr);
            }
            else
            {
                this.txtAnswSMS.Text = "";
            }
        }

        /// <summary>
        /// Renders a message decoded by SMSPDULib; the one phone number is labelled From when the
        /// direction is FromServiceCenter, otherwise To, and user data is shown as the library
        /// returns it, without hex conversion.
        /// </summary>
        void ParseSMS(SMSPDULib.SMS sms)
        {
            if (sms != null)
            {
                this.txtAnswSMS.Text = sms.ServiceCenterTimeStamp.ToString() + Environment.NewLine;

                if (!string.IsNullOrEmpty(sms.PhoneNumber))
                {
                    if (sms.Direction == SMSPDULib.SMS.Directions.FromServiceCenter)
                    {
                        this.txtAnswSMS.Text += "From: " + sms.PhoneNumber;
                    }
                    else
                    {
                        this.txtAnswSMS.Text += "To: " + sms.PhoneNumber;
                    }
                }

                this.txtAnswSMS.Text += "\r\nUser data:\r\n" + sms.UserData;
            }
            else
            {
                this.txtAnswSMS.Text = "";
            }
        }  

        /// <summary>
        /// The button stays disabled while one send is in flight. Hex parsing and message
        /// construction run on the UI thread; only the send runs on the pool, and its finally
        /// re-enables the button and lists the message even when sending failed. The outer catch
        /// only covers errors before queueing, such as invalid hex.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.button4.Enabled = false;
            try
            {
                var data = HexHelpers.GetStringToBytes(txtUserData.Text);

                GsmLink.SmsMessage sms = new GsmLink.SmsMessage(txtReceiverNbr.Text, data);
                sms.StatusReport = this.chckSMSReport.Checked;

                ThreadPool.QueueUserWorkItem((w) =>
                    {
                        try
                        {
                            modem.SendSMS(sms);
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex.Message);
                            Helpers.ShowExceptionMessage(this, ex);
                        }
                        finally
                        {
                            this.Invoke((MethodInvoker)(() =>
                            {
                                this.button4.Enabled = true;
                                this.listBox1.Items.Add(new SMSMessageWrapper(sms));
                                this.listBox1.SelectedIndex = listBox1.Items.Count - 1;
                            }));
                        }
                    });

                
                
                
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
                this.button4.Enabled = true;
            }
        }

        /// <summary>
        /// Encodes exactly as the send handler but only writes the PDU string, so a message can be
        /// inspected or decoded without a modem; errors are only logged.
        /// </summary>
        private void btnGeneratePDU_Click(object sender, EventArgs e)
        {
            try
            {
                var data = HexHelpers.GetStringToBytes(txtUserData.Text);

                GsmLink.SmsMessage sms = new GsmLink.SmsMessage(txtReceiverNbr.Text, data);
                sms.StatusReport = this.chckSMSReport.Checked;

                txtSMSPDU.Text = sms.GetPduString();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Port settings and PIN are read here on the UI thread before queueing, because the worker
        /// must not touch controls. Start is hidden at once against repeated clicks; if Open fails
        /// the buttons return to their stopped state, and the receive handler is attached only
        /// after a successful open.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            btnStart.Visible = false;

            var portConfig = spMODEM.GetPortConfig();
            var pin = txtPIN.Text;

            ThreadPool.QueueUserWorkItem((w) =>
            {
                comm  = CommunicationFactory.CreateCommunicationDebug(CommunicationFactorySerialPort.CreateCommunication(
                    portConfig),1,true);


                modem = new WavecommModem(comm, pin, null);

                if (comm.Open())
                {
                    modem.SMSReceived += new EventHandler<SMSArgs>(modem_SMSReceived);
                    this.Invoke((MethodInvoker)(() =>
                    {
                        btnSTOP.Visible = true;
                        button4.Visible = true;
                    }));
                }
                else
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        btnStart.Visible = true;
                        btnSTOP.Visible = false;
                        button4.Visible = false;
                    }));
                }
            });
        }

        /// <summary>
        /// Removing a new delegate works because delegates for the same method and target compare
        /// equal. The fields keep their old objects until the next Start replaces them.
        /// </summary>
        private void btnSTOP_Click(object sender, EventArgs e)
        {
            button4.Visible = false;            
            btnSTOP.Visible = false;
            btnStart.Visible = true;

            comm.Close();
            comm.Dispose();
            modem.SMSReceived -= new EventHandler<SMSArgs>(modem_SMSReceived);
        }

        /// <summary>
        /// Runs when the settings control loads, after InitializeComponent, so its DTR and RTS
        /// values override the designer's false.
        /// </summary>
        private void spMODEM_Load(object sender, EventArgs e)
        {
            this.spMODEM.ShowDTR = true;
            this.spMODEM.ShowRTS = true;
            this.spMODEM.DTR = true;
            this.spMODEM.RTS = true;
        }

        /// <summary>
        /// Decodes the pasted PDU with no modem involved. Fetch runs before anything is cleared, so
        /// a parse failure leaves the previous display in place; clearing the selection may fire
        /// SelectedIndexChanged, and ParseSMS then fills the box.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                SMSPDULib.SMS sms = new SMSPDULib.SMS();
                string telegramPDU = txtSMSPDU.Text;
                SMSPDULib.SMS.Fetch(sms, ref telegramPDU);

                this.txtAnswSMS.Text = "";
                this.listBox1.SelectedItem = null;

                ParseSMS(sms);
                
            }
            catch (Exception ex)
            {                
                logger.Error(ex.Message);
                MessageBox.Show(this, "Upewnij się, że wprowadziłeś poprawnego SMS-a", "Błąd parsowania", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only SMSMessageWrapper objects are ever added to the list, so the cast matches every
        /// item.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                ParseSMS(((listBox1.SelectedItem as SMSMessageWrapper).Message));
            }
            else
            {
                this.txtAnswSMS.Text = "";
            }
        }

        /// <summary>
        /// Adds Ctrl+A select-all to the multiline PDU box.
        /// </summary>
        private void txtSMSPDU_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Control && e.KeyCode == Keys.A)
            {
                this.txtSMSPDU.SelectAll();
            }
        }

        /// <summary>
        /// Same Ctrl+A select-all for the user data box.
        /// </summary>
        private void txtUserData_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                this.txtUserData.SelectAll();
            }
        }
    }

    /// <summary>
    /// Gives the list box a display string for a modem message; Message can only be set through the
    /// constructor.
    /// </summary>
    public class SMSMessageWrapper
    {
        public GsmLink.SmsMessage Message
        {
            private set;
            get;
        }

        public SMSMessageWrapper(GsmLink.SmsMessage msg)
        {
            Message = msg;
        }

        /// <summary>
        /// Timestamp followed by optional parts, e.g. a message with a destination and no sender
        /// yields "&lt;timestamp&gt; To:&lt;destination&gt;".
        /// </summary>
        public string Description
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                sb.Append(Message.TimeStamp.ToString());


                if (!string.IsNullOrEmpty(Message.Destination))
                {
                    sb.AppendFormat(" To:{0}", Message.Destination);
                }

                if (!string.IsNullOrEmpty(Message.Sender))
                {
                    sb.AppendFormat(" From:{0}", Message.Sender);
                }

                return sb.ToString();
            }
        }
    }
}
