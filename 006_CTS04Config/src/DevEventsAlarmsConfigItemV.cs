/*
 * Shows a device event-alarm setting as two combo boxes, one for which alarms to send and one for
 * the destination profile, and keeps them in step with a BytesValueConfigItem holding a combined
 * DeviceEventAlarmMode. The combos are bound two-way to SelectedMode and SelectedDestination, and
 * each setter raises a "Mode" change that writes the combined Mode into the model. A model change
 * is decoded back into the two selections by Initialize. Each direction detaches the opposite
 * handler while it runs, so one edit does not bounce between view and model.
 */
using EvmeLix;
using System.ComponentModel;
using System.Windows.Forms;
using CTS04Config.Model;
using EvmeLix.UI;

namespace CTS04Config
{
    public partial class DevEventsAlarmsConfigItemV : UserControl, IConfigItemView, INotifyPropertyChanged
    {
        BytesValueConfigItem<Model.DeviceEventAlarmMode> tempModel;
        /// <summary>
        /// Mode choices built in the constructor; Initialize picks entries by index 0 to 2, so the
        /// order here must match its bit checks.
        /// </summary>
        public ValueName<SendAlarmsMode>[] AlarmsMode { get; private set; }
        /// <summary>
        /// Destination choices; Initialize maps bits 0x10, 0x20 and 0x40 to indexes 0, 1 and 2.
        /// </summary>
        public ValueName<DeviceAlarmsEventsDestination>[] AlarmsDestination { get; private set; }

        public DevEventsAlarmsConfigItemV(BytesValueConfigItem<Model.DeviceEventAlarmMode> model)
        {
            InitializeComponent();
            AlarmsMode = new ValueName<SendAlarmsMode>[] {
                new ValueName<SendAlarmsMode>(Properties.Resources.NieWysyłaj, SendAlarmsMode.Off),
                new ValueName<SendAlarmsMode>(Properties.Resources.Wszystkie, SendAlarmsMode.All),
                new ValueName<SendAlarmsMode>(Properties.Resources.TylkoNowe, SendAlarmsMode.OnlyNew),
            };
            AlarmsDestination = new ValueName<DeviceAlarmsEventsDestination>[] {
                new ValueName<DeviceAlarmsEventsDestination>(Properties.Resources.ZProfilem1, DeviceAlarmsEventsDestination.Profile1),
                new ValueName<DeviceAlarmsEventsDestination>(Properties.Resources.ZProfilem2, DeviceAlarmsEventsDestination.Profile2),
                new ValueName<DeviceAlarmsEventsDestination>(Properties.Resources.ZProfilem3, DeviceAlarmsEventsDestination.Profile3),
            };
            tempModel = model;
            
            cmbAlMode.DataSource = AlarmsMode;
            cmbDest.DataSource = AlarmsDestination;
            // Defaults are set before the bindings exist and before this view's own
            // PropertyChanged handler is attached, so these assignments do not write into the
            // model.
            SelectedMode = AlarmsMode[0];
            SelectedDestination = AlarmsDestination[0];
            // OnPropertyChanged mode pushes a combo change into the property at once, and the
            // property's change notification moves the combo when code sets the property.
            cmbAlMode.DataBindings.Add("SelectedItem", this, "SelectedMode", false, DataSourceUpdateMode.OnPropertyChanged);
            cmbDest.DataBindings.Add("SelectedItem", this, "SelectedDestination", false, DataSourceUpdateMode.OnPropertyChanged);
            
            // The stored value is read into the view before the write-back handler is attached
            // below, so loading does not write it straight back.
            tempModel.PropertyChanged +=new PropertyChangedEventHandler(model_PropertyChanged);
            Initialize(tempModel.Value);
            this.PropertyChanged += new PropertyChangedEventHandler(DevEventsAlarmsConfigItemV_PropertyChanged);
        }
        
        void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Without this detach, each selection set by Initialize would raise "Mode" and write a
            // half-decoded value into the model being read. Removing a freshly created delegate
            // works because delegates compare equal by target and method.
            this.PropertyChanged -= new PropertyChangedEventHandler(DevEventsAlarmsConfigItemV_PropertyChanged);
            Initialize(tempModel.Value);
            this.PropertyChanged += new PropertyChangedEventHandler(DevEventsAlarmsConfigItemV_PropertyChanged);
        }

        void DevEventsAlarmsConfigItemV_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the combined "Mode" notification is written; the model handler is detached
            // around the write so the model's change event does not run Initialize on the value
            // just stored.
            if (e.PropertyName == "Mode")
            {
                tempModel.PropertyChanged -= new PropertyChangedEventHandler(model_PropertyChanged);
                tempModel.Value = Mode;
                tempModel.PropertyChanged +=new PropertyChangedEventHandler(model_PropertyChanged);
            }
        }
        #region IConfigItemView Members
        ValueName<SendAlarmsMode> m_SelectedMode;
        public ValueName<SendAlarmsMode> SelectedMode
        {
            get
            {
                return m_SelectedMode;
            }

            set
            {
                m_SelectedMode = value;
                // Destination is hidden when alarms are off, since Mode then ignores it; value
                // must not be null because it is dereferenced here.
                if (value.Value == SendAlarmsMode.Off)
                    cmbDest.Visible = false;
                else
                    cmbDest.Visible = true;

                OnPropertyChanged("SelectedMode");
                OnPropertyChanged("CanShow");
                // Raising "Mode" after the selection changes is what triggers the write into the
                // model.
                OnPropertyChanged("Mode");
            }
        }

        ValueName<DeviceAlarmsEventsDestination> m_SelectedDestination;
        public ValueName<DeviceAlarmsEventsDestination> SelectedDestination
        {
            get
            {
                return m_SelectedDestination;
            }

            set
            {
                m_SelectedDestination = value;
                OnPropertyChanged("SelectedDestination");
                OnPropertyChanged("Mode");
            }
        }

        public DeviceEventAlarmMode Mode
        {
            get
            {
                // Starts at zero and, unless the mode is Off, ORs in the integer values of both
                // selections; with Off the result stays 0 whatever destination is selected.
                DeviceEventAlarmMode mode = (DeviceEventAlarmMode)0;
                if (SelectedMode.Value != SendAlarmsMode.Off)
                {
                    if (SelectedMode != null)
                        mode = (DeviceEventAlarmMode)((int)mode | (int)SelectedMode.Value);
                    if (SelectedDestination != null)
                        mode = (DeviceEventAlarmMode)((int)mode | (int)SelectedDestination.Value);
                }
                return mode;
            }
        }


        void Initialize(DeviceEventAlarmMode temp)
        {
            // Checks run in bit order so later matches override earlier ones: the mode first goes
            // to entry 0, then bit 0x01 picks entry 1 and 0x02 entry 2, with 0x02 winning if both
            // are set. For 0x21 the result is mode entry 1 and destination entry 1. If no
            // destination bit is set the current destination is kept.
            if (((int)temp & 0)==0)
                SelectedMode = AlarmsMode[0];
            if (((int)temp & 0x01)==0x01)
                SelectedMode = AlarmsMode[1];
            if (((int)temp & 0x02)==0x02)
                SelectedMode = AlarmsMode[2];
            if (((int)temp & 0x10) == 0x10)
                SelectedDestination = AlarmsDestination[0];
            if (((int)temp & 0x20) == 0x20)
                SelectedDestination = AlarmsDestination[1];
            if (((int)temp & 0x40) == 0x40)
                SelectedDestination = AlarmsDestination[2];
        }
        
        public IConfigItem Config
        {
            get { return tempModel; }
        }
        #endregion


        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied to a local so a handler removed between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
