/*
 * Turns hex text typed by the user into a decoded packet view. The bytes are first parsed by a
 * PacketCreator built from the private key text and the serial number. If that gives nothing, a
 * plain PacketBase binary parse is tried. Any result goes to the PacketVisUC together with the
 * object set that InitWithServices stored.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Remoting;
using System.Windows.Forms;
using EvmeLix;
using NLog;
using SmartGas;
using SmartGas.Helpers;
using SmartGas.Objects;
using SmartGas.PacketLayer;
using SmartGas.WinForms;
using SmartGas.WinForms.Helpers;
using SmartGas.WinForms.Properties;
using SmartGas.WinForms.UI;
using SmartGasMaster;

namespace SmartGasObjCreator
{
	[SmartGasHelperModule(typeof(Resources), "AnalizatorPakietu", "", 50)]
	public class PacketDecoderUC : UserControl,ISGHelperModule
	{
		static Logger logger = LogManager.GetCurrentClassLogger();
		IStdObjList objList;

		IContainer components;
		NumericUpDown nmSerial;
		Label label12;
		Label label11;
		TextBox txtPrivateKey;
		Button btnAnalPacket;
		TextBox txtPacketData;
		PacketVisUC packetVisUC1;
		TableLayoutPanel tableLayoutPanel1;
		Panel panel1;
		Button btnClerEmptySpaces;

		public PacketDecoderUC()
		{
			InitializeComponent();
			label12.Text = Resources.Serial;
			label11.Text = Resources.PrivateKey;
			btnAnalPacket.Text = Resources.Analizuj;
			btnClerEmptySpaces.Text = Resources.WyczyśćBiałeZnaki;
		}

		void btnAnalPacket_Click(object sender, EventArgs e)
		{
			try
			{
				// Resets the visualizer first, so an empty, unparsable or failing input leaves no
				// earlier packet on screen.
				packetVisUC1.Init(null, null, false);
				var bytes = HexHelpers.GetStringToBytes(txtPacketData.Text);
				var creator = new PacketCreator(SmartGasHelpers.GetPrivateKey(txtPrivateKey.Text), (uint)nmSerial.Value);
				// Empty or null byte input shows nothing more than the reset view.
				if (bytes != null && bytes.Length > 0)
				{
					var packet = creator.Init(bytes);
					if(packet != null)
					{
						PresentPacket(packet);
						return;
					}
					// Fallback when the creator cannot build a packet: a raw PacketBase parse is
					// tried, and a packet is shown only if InitBinary reports success.
					var pb = new PacketBase();
					using (var ms = new MemoryStream(bytes))
						if (pb.InitBinary(ms))
							PresentPacket(pb);
				}
			}
			catch (RemotingException) { }
			catch (Exception ex)
			{
				logger.Error(ex.Message);
			}
		}
		void PresentPacket(IPacketBase packet)
		{
			try
			{
				packetVisUC1.Init(packet, objList,false);
			}
			catch (Exception ex)
			{
				logger.Error(ex.Message);
			}
		}
		public void AnalPacket(string txt)
		{
			txtPacketData.Text = txt;
			// Passing null sender and args is fine because the handler uses neither.
			btnAnalPacket_Click(null, null);
		}

		public void InitWithServices(SmartGasBase ds)
		{
			// Until this runs, objList stays null and PresentPacket passes null to the visualizer.
			objList =ds.GetDeepCopyObjSet();
		}
		void txtPacketData_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.A)
				txtPacketData.SelectAll();
		}
		void btnClerEmptySpaces_Click(object sender, EventArgs e)
		{
			// Strips every whitespace run, line breaks included, so "0A 1B\r\n2C" becomes "0A1B2C"
			// before decoding.
			txtPacketData.Text = System.Text.RegularExpressions.Regex.Replace(txtPacketData.Text, @"\s+", "");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			nmSerial = new NumericUpDown();
			label12 = new Label();
			label11 = new Label();
			txtPrivateKey = new TextBox();
			btnAnalPacket = new Button();
			txtPacketData = new TextBox();
			packetVisUC1 = new PacketVisUC();
			tableLayoutPanel1 = new TableLayoutPanel();
			panel1 = new Panel();
			btnClerEmptySpaces = new Button();
			((ISupportInitialize)nmSerial).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			panel1.SuspendLayout();
			SuspendLayout();
			// nmSerial
			nmSerial.Location = new System.Drawing.Point(391, 10);
			nmSerial.Maximum = new decimal(new int[] { 0, 1, 0, 0 });
			nmSerial.Name = "nmSerial";
			nmSerial.Size = new System.Drawing.Size(101, 20);
			nmSerial.TabIndex = 89;
			// label12
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(355, 13);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(33, 13);
			label12.TabIndex = 88;
			label12.Text = "Serial";
			// label11
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(7, 13);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(60, 13);
			label11.TabIndex = 87;
			label11.Text = "Private key";
			// txtPrivateKey
			txtPrivateKey.Location = new System.Drawing.Point(70, 10);
			txtPrivateKey.Name = "txtPrivateKey";
			txtPrivateKey.Size = new System.Drawing.Size(279, 20);
			txtPrivateKey.TabIndex = 86;
			// btnAnalPacket
			btnAnalPacket.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			btnAnalPacket.Location = new System.Drawing.Point(509, 3);
			btnAnalPacket.Name = "btnAnalPacket";
			btnAnalPacket.Size = new System.Drawing.Size(92, 30);
			btnAnalPacket.TabIndex = 84;
			btnAnalPacket.Text = "Analizuj";
			btnAnalPacket.UseVisualStyleBackColor = true;
			btnAnalPacket.Click += new EventHandler(btnAnalPacket_Click);
			// txtPacketData
			txtPacketData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtPacketData.Location = new System.Drawing.Point(3, 35);
			txtPacketData.Multiline = true;
			txtPacketData.Name = "txtPacketData";
			txtPacketData.ScrollBars = ScrollBars.Vertical;
			txtPacketData.Size = new System.Drawing.Size(864, 62);
			txtPacketData.TabIndex = 82;
			txtPacketData.KeyDown += new KeyEventHandler(txtPacketData_KeyDown);
			// packetVisUC1
			packetVisUC1.Dock = DockStyle.Fill;
			packetVisUC1.Location = new System.Drawing.Point(4, 110);
			packetVisUC1.Margin = new Padding(4);
			packetVisUC1.Name = "packetVisUC1";
			packetVisUC1.Size = new System.Drawing.Size(867, 297);
			packetVisUC1.TabIndex = 0;
			// tableLayoutPanel1
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(panel1, 0, 0);
			tableLayoutPanel1.Controls.Add(packetVisUC1, 0, 1);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Size = new System.Drawing.Size(875, 411);
			tableLayoutPanel1.TabIndex = 90;
			// panel1
			panel1.Controls.Add(btnClerEmptySpaces);
			panel1.Controls.Add(txtPacketData);
			panel1.Controls.Add(btnAnalPacket);
			panel1.Controls.Add(nmSerial);
			panel1.Controls.Add(txtPrivateKey);
			panel1.Controls.Add(label12);
			panel1.Controls.Add(label11);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new System.Drawing.Point(3, 3);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(869, 100);
			panel1.TabIndex = 91;
			// btnClerEmptySpaces
			btnClerEmptySpaces.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnClerEmptySpaces.Location = new System.Drawing.Point(741, 10);
			btnClerEmptySpaces.Name = "btnClerEmptySpaces";
			btnClerEmptySpaces.Size = new System.Drawing.Size(125, 23);
			btnClerEmptySpaces.TabIndex = 90;
			btnClerEmptySpaces.Text = "Wyczyść białe znaki";
			btnClerEmptySpaces.UseVisualStyleBackColor = true;
			btnClerEmptySpaces.Click += new EventHandler(btnClerEmptySpaces_Click);
			// PacketDecoderUC
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel1);
			Name = "PacketDecoderUC";
			Size = new System.Drawing.Size(875, 411);
			((ISupportInitialize)nmSerial).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
