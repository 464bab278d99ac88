#region Imports

using DORRENIX.Properties;
using ObraLix;
using EvmeLix.GazModem;

#endregion

namespace DORRENIX.Configuration.Model.CPT04E
{
    /// <summary>
    /// Settings page for the general options of the device: clock change, I/O modes, display
    /// timeout, billing date, switch state and token.
    /// </summary>
    public class CPT04EGeneralModel20 : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.General; }
        }

        public CPT04EGeneralModel20(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // The automatic clock change defaults to on; the next change time defaults to an empty
            // string.
            this.DST_sw = new ConfigElement<bool>(base.GetDPByName("DST.sw"), Resources.AutomatycznaZmianaCzasu, true);
            this.DST_tm = new ConfigElement<string>(base.GetDPByName("DST.tm"), "Czas najbliższej automatycznej zmiany czasu", string.Empty);
            // The mode fields here are held as raw ushort values with the parameter name as label,
            // not as typed enums.
            this.LFmode = new ConfigElement<ushort>(base.GetDPByName("LF.mode"), "LF.mode"); 
            this.OUT1_mode = new ConfigElement<ushort>(base.GetDPByName("OUT1.mode"), "OUT1.mode"); 
            this.OUT2_mode = new ConfigElement<ushort>(base.GetDPByName("OUT2.mode"), "OUT2.mode");
            this.LFHF_namur_sw = new ConfigElement<ushort>(base.GetDPByName("LFHF.Namur.sw"), "LFHF.Namur.sw"); 
            this.IOstate = new ConfigElement<IOStates>(base.GetDPByName("IO.state"), "IO.state");
            this.LCDsw = new ConfigElement<bool>(base.GetDPByName("LCD.off.sw"), "LCD.off.sw");
            // Display auto-off time defaults to 30; billing defaults to hour 6 on day 1 of month
            // 1.
            this.LCDtm = new ConfigElement<byte>(base.GetDPByName("LCD.off.tm"), "LCD.off.tm", 30);
            this.BillingHour = new ConfigElement<byte>(base.GetDPByName("Billing.Hour"), "Billing.Hour", 6);
            this.BillingDay = new ConfigElement<byte>(base.GetDPByName("Billing.Day"), "Billing.Day", 1);
            this.BillingMonth = new ConfigElement<byte>(base.GetDPByName("Billing.Month"), "Billing.Month", 1);
            // The label is taken from the parameter's own Name, so the parameter is looked up
            // twice.
            this.SW1st = new ConfigElement<bool>(base.GetDPByName("SW1.st"), base.GetDPByName("SW1.st").Name); 
            this.Token = new ConfigElement<ushort>(base.GetDPByName("Token"), base.GetDPByName("Token").Name);
        }

        public override string Name
        {
            get { return Resources.generalTitle; }
        }

        public ConfigElement<bool> DST_sw { get; private set; }

        public ConfigElement<string> DST_tm { get; private set; }

        public ConfigElement<ushort> LFmode { get; private set; }

        public ConfigElement<ushort> OUT1_mode { get; private set; }

        public ConfigElement<ushort> OUT2_mode { get; private set; }

        public ConfigElement<ushort> LFHF_namur_sw { get; private set; }

        public ConfigElement<IOStates> IOstate { get; private set; }

        public ConfigElement<bool> LCDsw { get; private set; }

        public ConfigElement<byte> LCDtm { get; private set; }

        public ConfigElement<byte> BillingDay { get; private set; }

        public ConfigElement<byte> BillingHour { get; private set; }

        public ConfigElement<byte> BillingMonth { get; private set; }

        public ConfigElement<bool> SW1st { get; private set; }

        public ConfigElement<ushort> Token { get; private set; }
    }
}
