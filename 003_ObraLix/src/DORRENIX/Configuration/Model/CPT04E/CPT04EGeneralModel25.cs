#region Imports

using System;
using DORRENIX.Properties;
using ObraLix;
using EvmeLix.GazModem;

#endregion

namespace DORRENIX.Configuration.Model.CPT04E
{
    /// <summary>
    /// General page that extends the version 20 fields with a data recording period.
    /// </summary>
    public class CPT04EGeneralModel25 : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.General; }
        }

        public CPT04EGeneralModel25(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            DST_sw = new ConfigElement<bool>(GetDPByName("DST.sw"), Resources.AutomatycznaZmianaCzasu, true);
            DST_tm = new ConfigElement<string>(GetDPByName("DST.tm"), "Czas najbliższej automatycznej zmiany czasu", string.Empty);
            LFmode = new ConfigElement<UInt16>(GetDPByName("LF.mode"), "LF.mode");
            OUT1_mode = new ConfigElement<UInt16>(GetDPByName("OUT1.mode"), "OUT1.mode");
            OUT2_mode = new ConfigElement<UInt16>(GetDPByName("OUT2.mode"), "OUT2.mode");
            LFHF_namur_sw = new ConfigElement<UInt16>(GetDPByName("LFHF.Namur.sw"), "LFHF.Namur.sw");
            IOstate = new ConfigElement<IOStates>(GetDPByName("IO.state"), "IO.state");
            LCDsw = new ConfigElement<bool>(GetDPByName("LCD.off.sw"), "LCD.off.sw");
            // Defaults match version 20: display timeout 30, billing at hour 6 on day 1 of month
            // 1.
            LCDtm = new ConfigElement<byte>(GetDPByName("LCD.off.tm"), "LCD.off.tm", 30); 
            BillingHour = new ConfigElement<byte>(GetDPByName("Billing.Hour"), "Billing.Hour", 6); 
            BillingDay = new ConfigElement<byte>(GetDPByName("Billing.Day"), "Billing.Day", 1); 
            BillingMonth = new ConfigElement<byte>(GetDPByName("Billing.Month"), "Billing.Month", 1); 
            SW1st = new ConfigElement<bool>(GetDPByName("SW1.st"), GetDPByName("SW1.st").Name);
            Token = new ConfigElement<ushort>(GetDPByName("Token"), GetDPByName("Token").Name);
            // The recording period is a plain byte here, defaulting to 60.
            Period = new ConfigElement<byte>(base.GetDPByName("Period"), "Okres rejestracji danych", 60);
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

        public ConfigElement<byte> Period { get; private set; }
    }
}
