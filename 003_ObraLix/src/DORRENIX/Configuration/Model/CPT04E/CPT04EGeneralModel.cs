/*
 * General configuration model for a device. It wraps time-change, output-mode, display, billing
 * and further switch points in typed ConfigElement properties, which the constructor builds after
 * base(devID, dp) has run. Image and Name are fixed overrides. Labels come from a Resources entry,
 * a literal or the point's Name. Most defaults are zero or false, and DST.sw, LCD.off.tm and the
 * three billing points start from non-zero values.
 */
using EvmeLix.GazModem;
using ObraLix;
using DORRENIX.Properties;


namespace DORRENIX.Configuration.Model.CPT04E
{
    public class CPT04EGeneralModel: ModelConfigBase
    {
        public override ImgElement Image 
        {
            get { return ImgElement.General; } 
        }

        public override string Name 
        { 
            get { return Resources.generalTitle; } 
        }

        public CPT04EGeneralModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // DST.sw defaults to true, unlike every other bool element in this class, which
            // defaults to false.
            DST_sw = new ConfigElement<bool>(GetDPByName("DST.sw"), Resources.AutomatycznaZmianaCzasu, true);
            // The label is a literal string rather than a Resources entry like the one on the line
            // above.
            DST_tm = new ConfigElement<string>(GetDPByName("DST.tm"), "Czas najbliższej automatycznej zmiany czasu", "");

            // The mode and switch points are all ushort, and this class does not interpret their
            // numeric codes.
            LFmode = new ConfigElement<ushort>(GetDPByName("LF.mode"), "LF.mode", 0);
            OUT1_mode = new ConfigElement<ushort>(GetDPByName("OUT1.mode"), "OUT1.mode", 0);
            OUT2_mode = new ConfigElement<ushort>(GetDPByName("OUT2.mode"), "OUT2.mode", 0);
            LFHF_namur_sw = new ConfigElement<ushort>(GetDPByName("LFHF.Namur.sw"), "LFHF.Namur.sw", 0);
            // IO.state is wrapped with IOStates as its element type and 0 as its default.
            IOstate = new ConfigElement<IOStates>(GetDPByName("IO.state"), "IO.state", 0);
            LCDsw = new ConfigElement<bool>(GetDPByName("LCD.off.sw"), "LCD.off.sw", false);           
            // LCD.off.tm is a byte that defaults to 30, so its value is held within 0 to 255.
            LCDtm = new ConfigElement<byte>(GetDPByName("LCD.off.tm"), "LCD.off.tm", 30);
            
            // Billing defaults are 6 for the hour and 1 for both day and month. These are assigned
            // in a different order from the property declarations below, which has no effect.
            BillingHour = new ConfigElement<byte>(GetDPByName("Billing.Hour"), "Billing.Hour", 6);
            BillingDay = new ConfigElement<byte>(GetDPByName("Billing.Day"), "Billing.Day", 1);
            BillingMonth = new ConfigElement<byte>(GetDPByName("Billing.Month"), "Billing.Month", 1);

            //debug
            SW1st = new ConfigElement<bool>(GetDPByName("SW1.st"), GetDPByName("SW1.st").Name, false);
            // These elements use the point's Name as their label, so each name is looked up twice,
            // and a null lookup result would throw on .Name.
            DB_Ev_Erase = new ConfigElement<bool>(GetDPByName("DB.Ev.Erase"), GetDPByName("DB.Ev.Erase").Name, false);
            CFG_default = new ConfigElement<bool>(GetDPByName("CFG.Default"), GetDPByName("CFG.Default").Name, false);
            Token = new ConfigElement<ushort>(GetDPByName("Token"), GetDPByName("Token").Name, 0);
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


        //debug
        public ConfigElement<bool> SW1st { get; private set; }
        public ConfigElement<bool> DB_Ev_Erase { get; private set; }
        public ConfigElement<bool> CFG_default { get; private set; }
        public ConfigElement<ushort> Token { get; private set; }

    }
}
