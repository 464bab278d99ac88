/*
 * A tab control holds four settings panels (serial port, internet, modem, Bluetooth), and its
 * selected tab is bound both ways to the Mode of a settings object. Bnd_Format turns a mode into
 * its tab page and Bnd_Parse turns a tab page back into a mode, while a tab switch pushes the mode
 * to the settings at once. CreateCommunication reads that mode and builds a connection from the
 * matching panel, first stopping any TCP listener or UDP client left over from the previous call.
 * SaveAllToXML writes the mode and then the settings of the active panel. InitSettings swaps the
 * settings object and rebuilds the binding, so it must be called again if another object is to
 * drive the tabs.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Net;

using EvmeLix.BluetoothSP;
using EvmeLix.Model;
using EvmeLix.SerialPort;
using EvmeLix.Factories;
using EvmeLix.WinForms.UI;

namespace EvmeLix.UI
{
  /// <summary>
  /// Universal communication UI
  /// </summary>
  public partial class UniversalCommunicationUC : UserControl
  {
    #region members
    /// <summary>
    /// initialized settings class
    /// </summary>
    protected IUniversalCommunicationSettings m_Settings;

    /// <summary>
    /// UDP socket opened when the internet tab is in UDP mode with the broadcast address; the next
    /// CreateCommunication call closes it.
    /// </summary>
    private UdpClient server;
    /// <summary>
    /// Listener opened when the internet tab is in TCP mode with the broadcast address; it is
    /// stopped by the next CreateCommunication call and by Dispose.
    /// </summary>
    private TcpListener tcpList;

    ///<summary>
    /// Binding for menu mode
    /// </summary>
    private Binding bnd;
    #endregion

    /// <summary>
    /// Initialize settings
    /// </summary>
    /// <param name="cfg"></param>
    public void InitSettings(IUniversalCommunicationSettings cfg)
    {
      m_Settings = cfg;

      // The old binding points at the previous settings object, so without a rebind the tabs would
      // keep writing to it.
      DoBindings();
    }
    /// <summary>
    /// Dispose resources and controls
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Bindings are cleared and the handlers unhooked before the controls are disposed.
      tabControl1.DataBindings.Clear();

      if (bnd != null)
      {
        bnd.Format -= new ConvertEventHandler(Bnd_Format);
        bnd.Parse -= new ConvertEventHandler(Bnd_Parse);
      }

      // Only a disposing call stops the listener.
      if (disposing && tcpList != null)
      {
        tcpList.Stop();
        tcpList = null;
      }

      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// return settings
    /// </summary>
    /// <returns></returns>
    public IUniversalCommunicationSettings GetSettings()
    {
      return m_Settings;
    }
    #region control public properties

    /// <summary>
    /// set and get state of the serial port tab
    /// </summary>
    public bool ShowSerialCfg
    {
      get
      {
        return (tabPage1.Enabled);
      }
      set
      {
        tabPage1.Enabled = value;

        // The value is read back from the page, and a hidden page is also taken out of the tab
        // strip. Re-adding appends the page at the end, so hiding the serial tab and showing it
        // again puts it after Bluetooth.
        if (tabPage1.Enabled)
        {
          if (!tabControl1.TabPages.Contains(tabPage1))
            tabControl1.TabPages.Add(tabPage1);
        }
        else
        {
          if (tabControl1.TabPages.Contains(tabPage1))
            tabControl1.TabPages.Remove(tabPage1);
        }
      }
    }

    /// <summary>
    /// Get master control
    /// </summary>
    public TabControl TabGeneral
    {
      get
      {
        return this.tabControl1;
      }
    }
    /// <summary>
    /// set and get state of the internet tab
    /// </summary>
    public bool ShowInternetCfg
    {
      get
      {
        return (tabPage2.Enabled);
      }
      set
      {
        tabPage2.Enabled = value;

        if (tabPage2.Enabled)
        {
          if (!tabControl1.TabPages.Contains(tabPage2))
            tabControl1.TabPages.Add(tabPage2);
        }
        else
        {
          if (tabControl1.TabPages.Contains(tabPage2))
            tabControl1.TabPages.Remove(tabPage2);
        }
      }
    }

    /// <summary>
    /// set and get state of the modem tab
    /// </summary>
    public bool ShowModemCfg
    {
      get
      {
        return (tabPage3.Enabled);
      }
      set
      {
        tabPage3.Enabled = value;

        if (tabPage3.Enabled)
        {
          if (!tabControl1.TabPages.Contains(tabPage3))
            tabControl1.TabPages.Add(tabPage3);
        }
        else
        {
          if (tabControl1.TabPages.Contains(tabPage3))
            tabControl1.TabPages.Remove(tabPage3);
        }
      }
    }
    /// <summary>
    /// Enable bluetooth 
    /// </summary>
    public bool ShowBluetoothCfg
    {
      get
      {
        return (tabPage4.Enabled);
      }
      set
      {
        tabPage4.Enabled = value;

        if (tabPage4.Enabled)
        {
          if (!tabControl1.TabPages.Contains(tabPage4))
            tabControl1.TabPages.Add(tabPage4);
        }
        else
        {
          if (tabControl1.TabPages.Contains(tabPage4))
            tabControl1.TabPages.Remove(tabPage4);
        }
      }
    }
    #endregion
    /// <summary>
    /// Constructor
    /// </summary>
    public UniversalCommunicationUC()
    {
      // A default in-memory settings object exists before the controls, so the binding made below
      // always has a source even if InitSettings is never called.
      m_Settings = new UniversalCommunicationSettings();

      InitializeComponent();

      // The serial tab text comes from resources here, and SetUIChanges below overwrites the first
      // three texts again; only the Bluetooth text stays as set here.
      tabPage1.Text = EvmeLix.WinForms.Properties.Resources.serialPort;
      tabPage2.Text = "Internet";
      tabPage3.Text = "Modem";
      tabPage4.Text = "Bluetooth";

      ShowSerialCfg = true;
      ShowInternetCfg = true;
      // The modem tab starts hidden and is removed from the tab strip until ShowModemCfg is set to
      // true.
      ShowModemCfg = false;
      ShowBluetoothCfg = true;

      SetUIChanges();

      DoBindings();
      // The handler is attached only after the binding exists, because it calls bnd.WriteValue and
      // would fail on a null binding.
      tabControl1.SelectedIndexChanged += TabControl1_SelectedIndexChanged;
    }

    #region UI Chages
    /// <summary>
    /// Set the tab texts from the localized resources
    /// </summary>
    private void SetUIChanges()
    {
      tabPage1.Text = EvmeLix.WinForms.Properties.Resources.serialPort;
      tabPage2.Text = EvmeLix.WinForms.Properties.Resources.internet;
      tabPage3.Text = EvmeLix.WinForms.Properties.Resources.modem;
    }

    #endregion

    /// <summary>
    /// Save setting to XML file
    /// </summary>
    /// <param name="path"></param>
    public void SaveAllToXML(string path)
    {
      // The mode is written first, then the active panel's own settings go to the same path.
      // Bluetooth mode matches no case, so only the mode is written for it.
      SaveToXm(path);

      switch (m_Settings.Mode)
      {
        case CommunicationMode.Serial:
          Serial.SaveToXML(path);
          break;
        case CommunicationMode.Internet:
          Internet.SaveToXML(path);
          break;
        case CommunicationMode.Modem:
          Modem.SaveToXML(path);
          break;
      }
    }

    /// <summary>
    /// Save main settingst to XML file
    /// </summary>
    /// <param name="path"></param>
    public void SaveToXm(string path)
    {
      UniversalCommunicationSettingsXML so = new UniversalCommunicationSettingsXML(path);
      // The settings object's Mode setter stores the mode as integer text under the key "Mode";
      // for example, an enum value of 1 is kept as "1".
      so.Mode = m_Settings.Mode;
    }

    #region priv props

    /// <summary>
    /// Get serial port user control
    /// </summary>
    public SerialPortSettingsExtUC Serial
    {
      get
      {
        return serialPortSettingsUC1;
      }
    }

    /// <summary>
    /// Get internet user control
    /// </summary>
    public InternetSettingsUC Internet
    {
      get
      {
        return internetSettingsUC1;
      }
    }

    /// <summary>
    /// Get modem user control
    /// </summary>
    public ModemSettingsUC Modem
    {
      get
      {
        return modemSettingsUC1;
      }
    }

    /// <summary>
    /// Get Bluetooth user control
    /// </summary>
    public BluetoothSPUC Bluetooth
    {
      get
      {
        return bluetoothSPUC1;
      }
    }
    #endregion

    /// <summary>
    /// Générate communication class, pointed by user
    /// </summary>
    /// <returns></returns>
    public ICommunication CreateCommunication(ManualResetEvent stopEv = null)
    {
      // Closing the previous endpoints first frees the port, so the same port can be bound again
      // on a repeated call.
      if (tcpList != null)
      {
        tcpList.Stop();
      }

      if (server != null)
      {
        server.Close();
      }

      // Each case returns a new connection, and a case that cannot build one falls through to null
      // at the end.
      switch (m_Settings.Mode)
      {
        case CommunicationMode.Serial:

          return CommunicationFactorySerialPort.CreateCommunication(Serial.GetPortConfig());

        case CommunicationMode.Internet:

          // In TCP mode the broadcast address selects a listener on the local port instead of a
          // client connection to that address.
          if (Internet.IsTCP && Internet.IPAddress == "255.255.255.255")
          {
            tcpList = new TcpListener(Internet.Port);
            tcpList.Start();
            // AcceptSocket blocks the calling thread until a client connects.
            return CommunicationFactory.CreateCommunicationCTS04(tcpList.AcceptSocket(), stopEv);
          }
          else if (!Internet.IsTCP && Internet.IPAddress == "255.255.255.255")
          {
            server = new UdpClient(Internet.Port);
            server.DontFragment = true;
            IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

            // Receive blocks until the first datagram arrives. The sender's endpoint and that
            // first payload are handed to the connection, so the first message is not lost.
            byte[] Buffer = server.Receive(ref RemoteIpEndPoint);

            if (Buffer != null)
            {
              return new UDPServerComm(server, RemoteIpEndPoint, Buffer);
            }
          }
          else
            return
                CommunicationFactory.CreateCommunication(
                    Internet.GetInternetCfg().IPAddress,
                    Internet.GetInternetCfg().Port,
                    (Internet.GetInternetCfg().IsTCP) ? InternetConnectionType.TCP : InternetConnectionType.UDP, stopEv);

          break;
        case CommunicationMode.Modem:

          // The modem uses the serial port settings of the modem panel's own serial control
          // together with the modem settings, not the serial tab.
          return CommunicationFactorySerialPort.CreateCommunication(Modem.SerialUC.GetPortConfig(), Modem.Settings, stopEv);

        case CommunicationMode.Bluetooth:
          // With no Bluetooth device picked, the case breaks and the method returns null.
          if(Bluetooth.SelectedDevice != null)
            return new BluetoothSP.BluetoothSP(Bluetooth.SelectedDevice.Address, Bluetooth.Pin, stopEv);
          break;
      }

      return null;
    }
    #region private fields

    /// <summary>
    /// update mode on the source of the data-binding operation
    /// </summary>
    private void DoBindings()
    {
      // The old binding is cleared and its handlers unhooked, so repeated calls (the constructor,
      // then InitSettings) leave one binding and no duplicate handler calls.
      tabControl1.DataBindings.Clear();

      if (bnd != null)
      {
        bnd.Format -= new ConvertEventHandler(Bnd_Format);
        bnd.Parse -= new ConvertEventHandler(Bnd_Parse);
      }

      // Formatting is enabled so that the Format and Parse events convert between the enum and a
      // TabPage. With OnPropertyChanged the settings are updated as soon as SelectedTab changes.
      bnd = new Binding("SelectedTab", m_Settings, "Mode", true, DataSourceUpdateMode.OnPropertyChanged);
      bnd.Format += new ConvertEventHandler(Bnd_Format);
      bnd.Parse += new ConvertEventHandler(Bnd_Parse);

      tabControl1.DataBindings.Add(bnd);
    }

    /// <summary>
    /// TabControl has no SelectedTabChanged event, so the binding alone would write the mode only
    /// on validation: a switch of tabs writes it at once.
    /// </summary>
    private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
    {
      bnd.WriteValue();
    }

    /// <summary>
    /// Format to destination data
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Bnd_Parse(object sender, ConvertEventArgs e)
    {
      // Tab pages are compared by reference. A value that is none of the four pages, such as null,
      // leaves e.Value unchanged.
      if (e.Value == tabPage1)
      {
        e.Value = CommunicationMode.Serial; return;
      }
      if (e.Value == tabPage2)
      {
        e.Value = CommunicationMode.Internet; return;
      }
      if (e.Value == tabPage3)
      {
        e.Value = CommunicationMode.Modem; return;
      }
      if (e.Value == tabPage4)
      {
        e.Value = CommunicationMode.Bluetooth; return;
      }
    }

    /// <summary>
    /// Format to source data
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Bnd_Format(object sender, ConvertEventArgs e)
    {
      // The boxed enum or integer from the settings is converted through an int. For example,
      // Internet becomes tabPage2, and the binding then selects that tab.
      CommunicationMode mode = (CommunicationMode)Convert.ToInt32(e.Value);

      switch (mode)
      {
        case CommunicationMode.Serial:
          e.Value = tabPage1;
          break;
        case CommunicationMode.Internet:
          e.Value = tabPage2;
          break;
        case CommunicationMode.Modem:
          e.Value = tabPage3;
          break;
        case CommunicationMode.Bluetooth:
          e.Value = tabPage4;
          break;
      }
    }
    #endregion

    #region IController Members

    /// <summary>
    /// Overall set and get method
    /// </summary>
    public CommunicationMode Mode
    {
      get
      {
        // Reads the tab control directly rather than m_Settings, although the two agree once the
        // binding has written a value.
        if (tabControl1.SelectedTab == tabPage1) return CommunicationMode.Serial;
        if (tabControl1.SelectedTab == tabPage2) return CommunicationMode.Internet;
        if (tabControl1.SelectedTab == tabPage3) return CommunicationMode.Modem;
        if (tabControl1.SelectedTab == tabPage4) return CommunicationMode.Bluetooth;
        // With no tab selected, for example after every page has been hidden, the mode falls back
        // to Serial.
        return CommunicationMode.Serial;
      }
      set
      {
        // Selecting a tab here raises SelectedIndexChanged, which writes the new mode through the
        // binding into m_Settings. Selecting a page that has been hidden from the tab strip may
        // not take effect.
        switch (value)
        {
          case CommunicationMode.Serial:
            tabControl1.SelectedTab = tabPage1;
            break;
          case CommunicationMode.Internet:
            tabControl1.SelectedTab = tabPage2;
            break;
          case CommunicationMode.Modem:
            tabControl1.SelectedTab = tabPage3;
            break;
          case CommunicationMode.Bluetooth:
            tabControl1.SelectedTab = tabPage4;
            break;
        }
      }
    }

    #endregion
  }
}
