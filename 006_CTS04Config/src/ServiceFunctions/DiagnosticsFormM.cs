/*
 * Keeps the form's Device in step with the application's active device and closes the form once
 * that device's communication channel is no longer open. Load takes the current active device and
 * subscribes to later changes; FormClosing undoes both and stops the diagnostic view. The Device
 * setter moves the channel subscription from the old device to the new one.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using EvmeLix.GazModem;
using EvmeLix.WinForms;
using CTS04Config.Firmware;
using CTS04Config.Properties;

namespace CTS04Config.ServiceFunctions
{
    public partial class DiagnosticsForm : Form
    {
        private ICTS04Device m_Device;

        public DiagnosticsForm()
        {
            InitializeComponent();
            Text = Resources.Diagnostyka;
        }

        private void DeviceNotification_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveDevice")
                Device = AppConstants.DeviceNotification.ActiveDevice;
        }

        protected ICTS04Device Device
        {
            get { return m_Device; }
            set
            {
                // Unsubscribe from the previous channel first, so a replaced device's channel can
                // no longer close this form.
                if (m_Device != null)
                    m_Device.DataProtocol.CommunicationChannel.PropertyChanged -= CommunicationChannel_PropertyChanged;
                m_Device = value;
                if (m_Device != null)
                    m_Device.DataProtocol.CommunicationChannel.PropertyChanged += CommunicationChannel_PropertyChanged;
            }
        }

        private void CommunicationChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsOpen")
            {
                // A missing device or channel counts as closed.
                if (Device == null || Device.DataProtocol.CommunicationChannel == null || !Device.DataProtocol.CommunicationChannel.IsOpen)
                {
                    // Channel events may be raised off the UI thread, so Close is marshalled onto
                    // it.
                    if (InvokeRequired)
                        Invoke(new Action(Close));
                    else
                        Close();
                }
            }
        }

        private void DiagnosticsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                AppConstants.DeviceNotification.PropertyChanged -= DeviceNotification_PropertyChanged;
                // Clearing Device also detaches the channel handler through the setter.
                Device = null;
                diagnosticV1.Stop();
            }));
        }

        private void DiagnosticsForm_Load(object sender, EventArgs e)
        {
            Invoke(new MethodInvoker(() =>
            {
                // nadpisanie device po otwarciu okna
                Device = AppConstants.DeviceNotification.ActiveDevice;
                AppConstants.DeviceNotification.PropertyChanged += DeviceNotification_PropertyChanged;
            }));
        }
    }
}
