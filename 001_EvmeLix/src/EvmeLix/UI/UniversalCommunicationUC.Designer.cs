using EvmeLix.BluetoothSP;
using EvmeLix.Model;
using EvmeLix.SerialPort;
using EvmeLix.Factories;
using EvmeLix.WinForms.UI;

namespace EvmeLix.UI
{
  partial class UniversalCommunicationUC
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ModemSettings modemSettings1 = new ModemSettings();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UniversalCommunicationUC));
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.serialPortSettingsUC1 = new SerialPortSettingsExtUC();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.internetSettingsUC1 = new InternetSettingsUC();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.modemSettingsUC1 = new ModemSettingsUC();
      this.tabPage4 = new System.Windows.Forms.TabPage();
      this.bluetoothSPUC1 = new EvmeLix.WinForms.UI.BluetoothSPUC();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.tabPage4.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Controls.Add(this.tabPage4);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.ImageList = this.imageList1;
      this.tabControl1.ItemSize = new System.Drawing.Size(165, 35);
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Multiline = true;
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(700, 193);
      this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
      this.tabControl1.TabIndex = 0;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.serialPortSettingsUC1);
      this.tabPage1.ImageKey = "serial-7a72e76c0d536c159e52227ce7d00654.png";
      this.tabPage1.Location = new System.Drawing.Point(4, 39);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.tabPage1.Size = new System.Drawing.Size(692, 150);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Port szeregowy";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // serialPortSettingsUC1
      // 
      this.serialPortSettingsUC1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.serialPortSettingsUC1.Baud = 9600;
      this.serialPortSettingsUC1.DataBits = 8;
      this.serialPortSettingsUC1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.serialPortSettingsUC1.DTR = false;
      this.serialPortSettingsUC1.Handshake = System.IO.Ports.Handshake.None;
      this.serialPortSettingsUC1.Location = new System.Drawing.Point(3, 3);
      this.serialPortSettingsUC1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.serialPortSettingsUC1.Name = "serialPortSettingsUC1";
      this.serialPortSettingsUC1.Parity = System.IO.Ports.Parity.None;
      this.serialPortSettingsUC1.PortName = "COM4";
      this.serialPortSettingsUC1.ProtectPort = false;
      this.serialPortSettingsUC1.ReadTimeout = 5000;
      this.serialPortSettingsUC1.RTS = false;
      this.serialPortSettingsUC1.ShowBaud = true;
      this.serialPortSettingsUC1.ShowDataBits = false;
      this.serialPortSettingsUC1.ShowDTR = false;
      this.serialPortSettingsUC1.ShowHandshake = false;
      this.serialPortSettingsUC1.ShowParity = false;
      this.serialPortSettingsUC1.ShowPortName = true;
      this.serialPortSettingsUC1.ShowProtectPort = false;
      this.serialPortSettingsUC1.ShowReadTimeout = false;
      this.serialPortSettingsUC1.ShowRTS = false;
      this.serialPortSettingsUC1.ShowStopBits = false;
      this.serialPortSettingsUC1.ShowWriteTimeout = false;
      this.serialPortSettingsUC1.Size = new System.Drawing.Size(686, 144);
      this.serialPortSettingsUC1.StopBits = System.IO.Ports.StopBits.One;
      this.serialPortSettingsUC1.TabIndex = 1;
      this.serialPortSettingsUC1.WriteTimeout = 5000;
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.internetSettingsUC1);
      this.tabPage2.ImageKey = "icon-connect.png";
      this.tabPage2.Location = new System.Drawing.Point(4, 74);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.tabPage2.Size = new System.Drawing.Size(543, 115);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Internet";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // internetSettingsUC1
      // 
      this.internetSettingsUC1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.internetSettingsUC1.IPAddress = null;
      this.internetSettingsUC1.IsTCP = false;
      this.internetSettingsUC1.Location = new System.Drawing.Point(3, 3);
      this.internetSettingsUC1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.internetSettingsUC1.Name = "internetSettingsUC1";
      this.internetSettingsUC1.Port = 0;
      this.internetSettingsUC1.ShowIP = true;
      this.internetSettingsUC1.ShowPort = true;
      this.internetSettingsUC1.ShowUDPTCP = true;
      this.internetSettingsUC1.Size = new System.Drawing.Size(537, 109);
      this.internetSettingsUC1.TabIndex = 0;
      // 
      // tabPage3
      // 
      this.tabPage3.Controls.Add(this.modemSettingsUC1);
      this.tabPage3.ImageKey = "Gnome-Modem-64.png";
      this.tabPage3.Location = new System.Drawing.Point(4, 74);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.tabPage3.Size = new System.Drawing.Size(543, 115);
      this.tabPage3.TabIndex = 2;
      this.tabPage3.Text = "Modem";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // modemSettingsUC1
      // 
      this.modemSettingsUC1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.modemSettingsUC1.IsBusy = false;
      this.modemSettingsUC1.Location = new System.Drawing.Point(3, 3);
      this.modemSettingsUC1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.modemSettingsUC1.Name = "modemSettingsUC1";
      modemSettings1.CTS04 = false;
      modemSettings1.InitializationString = "";
      modemSettings1.ManualMode = false;
      modemSettings1.PhoneNumber = null;
      modemSettings1.PIN = null;
      this.modemSettingsUC1.Settings = modemSettings1;
      this.modemSettingsUC1.Size = new System.Drawing.Size(537, 109);
      this.modemSettingsUC1.TabIndex = 0;
      // 
      // tabPage4
      // 
      this.tabPage4.Controls.Add(this.bluetoothSPUC1);
      this.tabPage4.ImageKey = "Bluetooth.png";
      this.tabPage4.Location = new System.Drawing.Point(4, 74);
      this.tabPage4.Name = "tabPage4";
      this.tabPage4.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
      this.tabPage4.Size = new System.Drawing.Size(543, 115);
      this.tabPage4.TabIndex = 3;
      this.tabPage4.Text = "Bluetooth";
      this.tabPage4.UseVisualStyleBackColor = true;
      // 
      // bluetoothSPUC1
      // 
      this.bluetoothSPUC1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bluetoothSPUC1.Location = new System.Drawing.Point(3, 3);
      this.bluetoothSPUC1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.bluetoothSPUC1.Name = "bluetoothSPUC1";
      this.bluetoothSPUC1.Size = new System.Drawing.Size(537, 109);
      this.bluetoothSPUC1.TabIndex = 0;
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "icon-connect.png");
      this.imageList1.Images.SetKeyName(1, "Gnome-Modem-64.png");
      this.imageList1.Images.SetKeyName(2, "serial-7a72e76c0d536c159e52227ce7d00654.png");
      this.imageList1.Images.SetKeyName(3, "Bluetooth.png");
      // 
      // UniversalCommunicationUC
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabControl1);
      this.Name = "UniversalCommunicationUC";
      this.Size = new System.Drawing.Size(700, 193);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.tabPage3.ResumeLayout(false);
      this.tabPage4.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.TabPage tabPage3;
    private InternetSettingsUC internetSettingsUC1;
    private ModemSettingsUC modemSettingsUC1;
    private SerialPortSettingsExtUC serialPortSettingsUC1;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.TabPage tabPage4;
    private EvmeLix.WinForms.UI.BluetoothSPUC bluetoothSPUC1;
  }
}
