/*
 * Alarm configuration page exposing twelve uint elements, each bound by name to a device data
 * point through GetDPByName from ModelConfigBase. The four ActiveAlarm elements share the page's
 * title resource as their label. The eight al_GA and al_GB elements are labelled with the Name of
 * their own data point. Alarms1045Model and AlarmsNORTEDOR03TModel build on this class and add
 * their elements after this constructor finishes.
 */
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP.PeekHour
{
    public class Alarms1042Model: ModelConfigBase
    {
        public ConfigElement<uint> ActiveAlarm0 { get; private set; }
        public ConfigElement<uint> ActiveAlarm1 { get; private set; }
        public ConfigElement<uint> ActiveAlarm2 { get; private set; }
        public ConfigElement<uint> ActiveAlarm3 { get; private set; }
        public ConfigElement<uint> Al_GA0 { get; private set; }
        public ConfigElement<uint> Al_GA1 { get; private set; }
        public ConfigElement<uint> Al_GA2 { get; private set; }
        public ConfigElement<uint> Al_GA3 { get; private set; }
        public ConfigElement<uint> Al_GB0 { get; private set; }
        public ConfigElement<uint> Al_GB1 { get; private set; }
        public ConfigElement<uint> Al_GB2 { get; private set; }
        public ConfigElement<uint> Al_GB3 { get; private set; }

        public override ImgElement Image { get{ return ImgElement.Alarms;}}
        public override string Name //Alarmy
        {
            get { return Resources.Alarmy; }
        }

        public Alarms1042Model(GMDeviceID dev, DPItem[] dp)
            : base(dev, dp)
        {
            // ActiveAlarm0 to ActiveAlarm3 read "Alarm0" to "Alarm3" and all get the same
            // Resources.Alarmy label, so the label alone does not tell them apart.
            ActiveAlarm0 = new ConfigElement<uint>(GetDPByName("Alarm0"), Resources.Alarmy);
            ActiveAlarm1 = new ConfigElement<uint>(GetDPByName("Alarm1"), Resources.Alarmy);
            ActiveAlarm2 = new ConfigElement<uint>(GetDPByName("Alarm2"), Resources.Alarmy);
            ActiveAlarm3 = new ConfigElement<uint>(GetDPByName("Alarm3"), Resources.Alarmy);
            // temp is reassigned for each al_ data point, so each lookup happens once and serves
            // both the element and its Name label.
            DPItem temp = GetDPByName("al_GA0");
            Al_GA0 = new ConfigElement<uint>(temp,temp.Name);
            temp = GetDPByName("al_GA1");
            Al_GA1 = new ConfigElement<uint>(temp, temp.Name);
            temp = GetDPByName("al_GA2");
            Al_GA2 = new ConfigElement<uint>(temp, temp.Name);
            temp = GetDPByName("al_GA3");
            Al_GA3 = new ConfigElement<uint>(temp, temp.Name);
            temp = GetDPByName("al_GB0");
            Al_GB0 = new ConfigElement<uint>(temp, temp.Name);
            temp = GetDPByName("al_GB1");
            Al_GB1 = new ConfigElement<uint>(temp, temp.Name);
            temp = GetDPByName("al_GB2");
            Al_GB2 = new ConfigElement<uint>(temp, temp.Name);
            temp = GetDPByName("al_GB3");
            Al_GB3 = new ConfigElement<uint>(temp, temp.Name);
        }

    }
}
