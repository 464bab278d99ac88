/*
 * A WinForms user control for viewing and editing a device's modem and SIM settings, its
 * remote-upgrade addresses, its SMS phone numbers and its modem counters. The constructor fills
 * the label texts from localized resources, overriding the designer texts. Init then binds each
 * input box, numeric box and combo box to the Value of an object in the modem group or the CRS04
 * temp group, and gives each SmartElementLabel that same object. Every binding uses
 * OnPropertyChanged, so an edit reaches the object as soon as the control's property changes. Init
 * must run before the reset button is used, because the reset handler works through the group that
 * Init stores.
 */
using System;
using System.Windows.Forms;

using EvmeLix;
using SmartGas;
using SmartGas.Objects;

namespace SmartGas.WinForms.MainModules.Configuration.Modem {
	public partial class ModemUC : UserControl {

		/// <summary>
		/// InitializeComponent must run first because it creates every label assigned below. A few
		/// captions ("APN GPRS", "IP GPRS", "Modem", "PUK", "s") are fixed strings rather than
		/// resources, so they stay the same in every language.
		/// </summary>
		public ModemUC() {
			InitializeComponent();
			lblPackSent.Text = Properties.Resources.WysłanychPakietówGPRS;
			lblPckReceived.Text = Properties.Resources.OdebranychPakietówGPRS;
			lblSMSOut.Text = Properties.Resources.WysłanychSMSÓw;
			lblModemWakeupCount.Text = Properties.Resources.IlośćWybudzeńModemu;
			lblModemTime.Text = Properties.Resources.CzasAktywnościModemu;
			lblSMSin.Text = Properties.Resources.OdebranychSMSÓw;
			lblModemState.Text = Properties.Resources.StanModemu;
			lblGPRS_APN.Text = "APN GPRS";
			lblGPRS_USER.Text = Properties.Resources.UżytkownikGPRS;
			lblGPRS_Pass.Text = Properties.Resources.HasłoGPRS;
			lblSIMICCID.Text = Properties.Resources.NrSeryjnyKartySIM;
			lblPhone.Text = Properties.Resources.NrTelefonuKartySIM;
			lblSimIP.Text = "IP GPRS";
			groupBox1.Text = Properties.Resources.Statystyki;
			btnReset.Text = Properties.Resources.ResetujStatystyki;
			lblEsim.Text = Properties.Resources.KonfiguracjaTrybuDualSIM;
			lblSMSLimit.Text = Properties.Resources.LimitWysyłanychSMSów;
			lblModemTimeActive.Text = Properties.Resources.CzasAktywnościModemu;
			label1.Text = "s";
			groupBox2.Text = Properties.Resources.ZdalnyUpgrade;
			lblHttp.Text = Properties.Resources.ŚcieżkaHTTP;
			lblFTPAddress.Text = Properties.Resources.AdresFTP;
			lblPass.Text = Properties.Resources.HasłoFTP;
			lblUser.Text = Properties.Resources.UżytkownikFTP;
			groupBox3.Text = "Modem";
			lblUserPhone.Text = Properties.Resources.NrTelJawnychWiadomościSMS;
			lblCRS03Phone.Text = Properties.Resources.NrTelWiadomościDlaProtokołuCRS03;
			lblSecondEventPhone.Text = Properties.Resources.DrugiNrTelZdarzeń;
			lblMirrorSMS.Text = Properties.Resources.NrTelZapasowy;
			lblPin.Text = Properties.Resources.PINKartySIM;
			lblPinLastChance.Text = Properties.Resources.PINOstatniaPróba;
			lblPUK.Text = "PUK";
		}

		/// <summary>
		/// Every use of sg.ObjSet goes through an `as CRS04ObjSet` cast, so Init requires a
		/// CRS04ObjSet. With any other set the cast yields null, and the first CRS04TempGroup
		/// access throws NullReferenceException.
		/// </summary>
		public void Init(SmartGasBase sg) {
			// Passed as the third argument to every label Init in this method. The PIN and PUK
			// labels pass a literal false instead, which has the same value.
			const bool CHANGED_VISIBLE = false;

			// Kept so btnReset_Click can zero the counters later without needing sg.
			this.modemGroup = sg.ObjSet.ModemObjGroup;

			// Formatting is disabled (false) on these bindings, so Text shows the plain conversion
			// of Value.
			txtApn.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.GPRS_APN, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtUser.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.GPRS_USER, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtPass.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.GPRS_PASSWORD, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtICCID.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.SIM_ICCID, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtPhone.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.SIM_PHONE, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtSIMIP.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.SIM_IP, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtSentSMS.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.MODEM_SMS_SENT, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtRecevivedSMS.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.MODEM_SMS_RECEIVED, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtPckRec.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.MODEM_GPRS_PACKETS_RECEIVED, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtPckSent.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.MODEM_GPRS_PACKETS_SENT, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtWakeupCount.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.MODEM_WAKEUP_COUNT, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			// Built as a separate Binding so the Format handler can be attached before the binding
			// is added to the control. That way, the first value shown already goes through
			// BndDur_Format.
			Binding bndDur = new Binding("Text", sg.ObjSet.ModemObjGroup.MODEM_WAKEUP_DURATION, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			bndDur.Format += new ConvertEventHandler(BndDur_Format);
			txtModemtimeDuration.DataBindings.Add(bndDur);

			// Remote-upgrade HTTP path and FTP server credentials come from the CRS04 group, not
			// from the modem group.
			txtHttp.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.HTTP_PATH, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtFTP.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.FTP_SERVER, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtFTPUser.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.FTP_USER, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtFTPPass.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.FTP_PASSWORD, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

			txtCRS03Phone.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.CRS04Phone, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtUserPhone.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.UserPhone, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtMirrorPhone.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.MIRROR_SMS_PHONE, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			txtSecondEventPhone.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.EVENT_PHONE_SECOND, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			// Each phone label is tied to the same object as the text box bound just above it.
			lblUserPhone.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.UserPhone, sg, CHANGED_VISIBLE, false);
			lblCRS03Phone.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.CRS04Phone, sg, CHANGED_VISIBLE, false);
			lblMirrorSMS.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.MIRROR_SMS_PHONE, sg, CHANGED_VISIBLE, false);
			lblSecondEventPhone.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.EVENT_PHONE_SECOND, sg, CHANGED_VISIBLE, false);

			// The flags selector and lblModemState both show MODEM_STATE.
			flagsSelectorUC1.Init(sg.ObjSet.ModemObjGroup.MODEM_STATE, true);


			lblPhone.Init(sg.ObjSet.ModemObjGroup.SIM_PHONE, sg, CHANGED_VISIBLE, false);
			lblSimIP.Init(sg.ObjSet.ModemObjGroup.SIM_IP, sg, CHANGED_VISIBLE, false);
			lblGPRS_APN.Init(sg.ObjSet.ModemObjGroup.GPRS_APN, sg, CHANGED_VISIBLE, false);
			lblGPRS_Pass.Init(sg.ObjSet.ModemObjGroup.GPRS_PASSWORD, sg, CHANGED_VISIBLE, false);
			lblGPRS_USER.Init(sg.ObjSet.ModemObjGroup.GPRS_USER, sg, CHANGED_VISIBLE, false);
			lblModemState.Init(sg.ObjSet.ModemObjGroup.MODEM_STATE, sg, CHANGED_VISIBLE, false);
			lblModemTime.Init(sg.ObjSet.ModemObjGroup.MODEM_WAKEUP_DURATION, sg, CHANGED_VISIBLE, false);
			lblModemWakeupCount.Init(sg.ObjSet.ModemObjGroup.MODEM_WAKEUP_COUNT, sg, CHANGED_VISIBLE, false);
			lblSIMICCID.Init(sg.ObjSet.ModemObjGroup.SIM_ICCID, sg, CHANGED_VISIBLE, false);
			lblSMSin.Init(sg.ObjSet.ModemObjGroup.MODEM_SMS_RECEIVED, sg, CHANGED_VISIBLE, false);
			lblSMSOut.Init(sg.ObjSet.ModemObjGroup.MODEM_SMS_SENT, sg, CHANGED_VISIBLE, false);
			lblEsim.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.DualSimMode, sg, CHANGED_VISIBLE, false);
			lblPackSent.Init(sg.ObjSet.ModemObjGroup.MODEM_GPRS_PACKETS_SENT, sg, CHANGED_VISIBLE, false);
			lblPckReceived.Init(sg.ObjSet.ModemObjGroup.MODEM_GPRS_PACKETS_RECEIVED, sg, CHANGED_VISIBLE, false);

			// Bound through Text rather than Value. The designer limits the box to 0 through 65535
			// seconds.
			nmModemTime.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.MODEM_ACTIVE_TIME, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			lblModemTimeActive.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.MODEM_ACTIVE_TIME, sg, CHANGED_VISIBLE, false);
			lblSMSLimit.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.DailySMSLimit, sg, CHANGED_VISIBLE, false);

			lblHttp.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.HTTP_PATH, sg, CHANGED_VISIBLE, false);
			lblFTPAddress.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.FTP_SERVER, sg, CHANGED_VISIBLE, false);
			lblPass.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.FTP_PASSWORD, sg, CHANGED_VISIBLE, false);
			lblUser.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.FTP_USER, sg, CHANGED_VISIBLE, false);

			// Offers SIM and eSIM as the choices for DualSimMode. DisplayMember and ValueMember
			// are set before DataSource, so the list shows names and yields ESimMode values from
			// the start.
			var modemModeBindableSource = new[]
				{
					new ValueName<ESimMode>(Properties.Resources.KartaSIM,  ESimMode.SIM),
					new ValueName<ESimMode>(Properties.Resources.ModułESIM, ESimMode.eSIM)
				};
			cmbEsim.DisplayMember = "Name";
			cmbEsim.ValueMember = "Value";
			cmbEsim.DataSource = modemModeBindableSource;
			// SelectedValue links both ways: choosing an item writes its ESimMode to DualSimMode,
			// and a change in DualSimMode moves the selection.
			cmbEsim.DataBindings.Add("SelectedValue", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.DualSimMode, "Value", false,
			                         DataSourceUpdateMode.OnPropertyChanged);
			// Daily SMS limit choices as byte values. The value 0 is the "sending blocked" entry
			// and 255 is the "no limit" entry; the entries between them show the number followed
			// by a localized suffix, for example "50" plus the Smsów resource for 50.
			var modemBindableSource = new[]
				{
					new ValueName<byte>(Properties.Resources.WysyłanieZablokowane, 0),
					new ValueName<byte>("5" + Properties.Resources.Smsów,   5),
					new ValueName<byte>("10" + Properties.Resources.Smsów,  10),
					new ValueName<byte>("15" + Properties.Resources.Smsów,  15),
					new ValueName<byte>("20" + Properties.Resources.Smsów,  20),
					new ValueName<byte>("30" + Properties.Resources.Smsów,  30),
					new ValueName<byte>("50" + Properties.Resources.Smsów,  50),
					new ValueName<byte>("100" + Properties.Resources.Smsów, 100),
					new ValueName<byte>("150" + Properties.Resources.Smsów, 150),
					new ValueName<byte>("200" + Properties.Resources.Smsów, 200),
					new ValueName<byte>(Properties.Resources.BezLimitu, 255)
				};
			cmbLimitSMS.DisplayMember = "Name";
			cmbLimitSMS.ValueMember = "Value";
			cmbLimitSMS.DataSource = modemBindableSource;
			// Picking an entry stores its byte in DailySMSLimit.
			cmbLimitSMS.DataBindings.Add("SelectedValue", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.DailySMSLimit, "Value", false,
			                             DataSourceUpdateMode.OnPropertyChanged);

			// PIN settings
			txtPin.DataBindings.Add("Text", sg.ObjSet.ModemObjGroup.SIM_PIN, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			lblPin.Init(sg.ObjSet.ModemObjGroup.SIM_PIN, sg, false, false);
			// The PIN comes from the modem group, while the last-chance PIN and the PUK come from
			// the CRS04 group. All three IntTextBox controls have MaxIntNum set to 16 in the
			// designer.
			txtPinLastChance.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.SIM_PIN_LAST_CHANCE, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			lblPinLastChance.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.SIM_PIN_LAST_CHANCE, sg, false, false);
			txtPUK.DataBindings.Add("Text", (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.SIM_PUK, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			lblPUK.Init((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.SIM_PUK, sg, false, false);
		}

		/// <summary>
		/// Turns the duration in seconds into a readable span. For example, 93784 seconds gives 1
		/// day, 2 h, 3 min and 4 s, shown as "1d 02h:03m:04s". The (uint) unboxing cast requires
		/// the bound Value to be a boxed uint.
		/// </summary>
		void BndDur_Format(object sender, ConvertEventArgs e) {
			e.Value = TimeSpan.FromSeconds((uint) e.Value).ToString(@"d\d\ hh\h\:mm\m\:ss\s");
		}

		/// <summary>
		/// Sets all six counters shown in the statistics box to zero on the objects themselves.
		/// Their bound text boxes then pick up the new values. The PIN, settings and other fields
		/// are left unchanged.
		/// </summary>
		void btnReset_Click(object sender, EventArgs e) {
			modemGroup.MODEM_SMS_RECEIVED.Value = 0;
			modemGroup.MODEM_SMS_SENT.Value = 0;
			modemGroup.MODEM_WAKEUP_DURATION.Value = 0;
			modemGroup.MODEM_WAKEUP_COUNT.Value = 0;
			modemGroup.MODEM_GPRS_PACKETS_RECEIVED.Value = 0;
			modemGroup.MODEM_GPRS_PACKETS_SENT.Value = 0;
		}


		/// <summary>
		/// Assigned in Init and read only by btnReset_Click. It stays null until Init runs.
		/// </summary>
		ModemObjGroup modemGroup;

	}

}
