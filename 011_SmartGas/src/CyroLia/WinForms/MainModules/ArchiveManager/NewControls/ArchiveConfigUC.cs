/*
 * A user control that lets the user tick which archive data categories to read: usage, prepaid,
 * diagnostics and extra options. Both constructors build the designer layout and then replace its
 * Polish captions with resource strings. Only the constructor that takes a ReadDataConfiguration
 * binds each check box's Checked state to a boolean property of that object. That object is then
 * serialized to archiveConfig.bin when the control's window handle is destroyed.
 */
using System;
using System.Windows.Forms;
using CyroLia;
using SmartGas.Archive;
using EvmeLix;
using Properties = SmartGas.WinForms.Properties;
using NLog;

namespace CyroLia.WinForms.MainModules.ArchiveManager.NewControls
{
    public partial class ArchiveConfigUC : UserControl
    {

        /// <summary>
        /// Set only by the constructor that takes a configuration; after the parameterless
        /// constructor it stays null, so OnHandleDestroyed writes nothing.
        /// </summary>
        public ReadDataConfiguration archiveFactory { get; private set; }
        /// <summary>
        /// Captions are localized, but no bindings are made, so the check states stay at the
        /// designer defaults and are not stored anywhere.
        /// </summary>
        public ArchiveConfigUC()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which would otherwise overwrite these captions
            // with the designer's literal text.
            gbPrepaid.Text = Properties.Resources.Przedpłaty;
            chckPrepaidId.Text = Properties.Resources.IdentyfikatorDoładowania;
            chckValveState.Text = Properties.Resources.StanZaworu;
            gbUsage.Text = Properties.Resources.Zużycia;
            chckEnergy.Text = Properties.Resources.Energia;
            chckMaxTempUsage.Text = Properties.Resources.MaksymalneZużycieChwilowe;
            chckMaxHourlyUsage.Text = Properties.Resources.MaksymalnyZużycieGodzinowe;
            chckVolume.Text = Properties.Resources.ObjętośćGazu;
            gbDiagnostics.Text = Properties.Resources.Diagnostyka;
            chckBattery.Text = Properties.Resources.PoziomBaterii;
            chckTemperature.Text = Properties.Resources.Temepratura;
            chckSmsSent.Text = Properties.Resources.SMSyWyslane;
            chckSmsReceived.Text = Properties.Resources.SMSyOdebrane;
            chckCalorificValue.Text = Properties.Resources.WartośćKaloryczna;
            // Left as a literal rather than a resource, matching the designer caption.
            chckGSMQuality.Text = "CSQ";
            groupBox1.Text = Properties.Resources.Dodatkowe;
            chckAdditionalColumns.Text = Properties.Resources.OszczędnośćWysyłaniaDanych;
            chckDataCurrent.Text = Properties.Resources.PobierajDaneZTrwającegoOkresu;
            chckEvmeLixObj.Text = Properties.Resources.PobierzDaneZCzasemLokalnym;
        }
        public ArchiveConfigUC(ReadDataConfiguration archiveFactory)
        {
            InitializeComponent();
            gbPrepaid.Text = Properties.Resources.Przedpłaty;
            chckPrepaidId.Text = Properties.Resources.IdentyfikatorDoładowania;
            chckValveState.Text = Properties.Resources.StanZaworu;
            gbUsage.Text = Properties.Resources.Zużycia;
            chckEnergy.Text = Properties.Resources.Energia;
            chckMaxTempUsage.Text = Properties.Resources.MaksymalneZużycieChwilowe;
            chckMaxHourlyUsage.Text = Properties.Resources.MaksymalnyZużycieGodzinowe;
            chckVolume.Text = Properties.Resources.ObjętośćGazu;
            gbDiagnostics.Text = Properties.Resources.Diagnostyka;
            chckBattery.Text = Properties.Resources.PoziomBaterii;
            chckTemperature.Text = Properties.Resources.Temepratura;
            chckSmsSent.Text = Properties.Resources.SMSyWyslane;
            chckSmsReceived.Text = Properties.Resources.SMSyOdebrane;
            chckCalorificValue.Text = Properties.Resources.WartośćKaloryczna;
            chckGSMQuality.Text = "CSQ";
            groupBox1.Text = Properties.Resources.Dodatkowe;
            chckAdditionalColumns.Text = Properties.Resources.OszczędnośćWysyłaniaDanych;
            chckDataCurrent.Text = Properties.Resources.PobierajDaneZTrwającegoOkresu;
            chckEvmeLixObj.Text = Properties.Resources.PobierzDaneZCzasemLokalnym;

            // Stored before the bindings are added so that OnHandleDestroyed can later save the
            // same instance the check boxes edit.
            this.archiveFactory = archiveFactory;
            // Property names are plain strings, so a rename on ReadDataConfiguration is not caught
            // at compile time and fails only when the binding runs. OnPropertyChanged writes each
            // click into the object at once rather than on validation. The bound object's current
            // value replaces the designer's Checked default when the binding takes effect.
            chckBattery.DataBindings.Add("Checked", archiveFactory, "isBatterychkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckCalorificValue.DataBindings.Add("Checked", archiveFactory, "isCalorificValuechkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckEnergy.DataBindings.Add("Checked", archiveFactory, "isEnergychkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckGSMQuality.DataBindings.Add("Checked", archiveFactory, "isGSMQualitychkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckMaxHourlyUsage.DataBindings.Add("Checked", archiveFactory, "isMaxHourlyUsagechkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckMaxTempUsage.DataBindings.Add("Checked", archiveFactory, "isMaxTempUsagechkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckPrepaidId.DataBindings.Add("Checked", archiveFactory, "isPrepaidIdchkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckSmsReceived.DataBindings.Add("Checked", archiveFactory, "isSMSRecievedchkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckSmsSent.DataBindings.Add("Checked", archiveFactory, "isSMSSendchkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckTemperature.DataBindings.Add("Checked", archiveFactory, "isTemperaturechkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckValveState.DataBindings.Add("Checked", archiveFactory, "isValveStatechkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckVolume.DataBindings.Add("Checked", archiveFactory, "isVolumechkd", false, DataSourceUpdateMode.OnPropertyChanged);
            chckDataCurrent.DataBindings.Add("Checked", archiveFactory, "isDataCurrentchkd", false, DataSourceUpdateMode.OnPropertyChanged);
            // The caption and the bound property name differ, so keep this pairing as written when
            // renaming either side.
            chckAdditionalColumns.DataBindings.Add("Checked", archiveFactory, "isSavingModeOff", false, DataSourceUpdateMode.OnPropertyChanged);
            chckEvmeLixObj.DataBindings.Add("Checked", archiveFactory, "isCommonObjUsed", false, DataSourceUpdateMode.OnPropertyChanged);

        }

        /// <summary>
        /// A handle is destroyed when the control is disposed, and also whenever WinForms recreates
        /// the handle, so the file can be written more than once. BaseDirectory normally ends with
        /// a separator, which is why the file name is appended directly.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (archiveFactory != null)
                SerializerHelpers.Serialize(archiveFactory, AppDomain.CurrentDomain.BaseDirectory + "archiveConfig.bin");
            // The base call comes after the save, so HandleDestroyed subscribers run only once the
            // file has been written.
            base.OnHandleDestroyed(e);
        }



    }
}
