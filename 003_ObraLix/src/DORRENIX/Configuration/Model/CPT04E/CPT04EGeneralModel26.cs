#region Imports

using DORRENIX.Properties;
using ObraLix;
using EvmeLix.GazModem;

#endregion

namespace DORRENIX.Configuration.Model.CPT04E
{
    public class CPT04EGeneralModel26 : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.General; }
        }

        /// <summary>
        /// Labels here come mostly from resources or the parameter's Description rather than raw
        /// parameter names.
        /// </summary>
        public CPT04EGeneralModel26(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            DST_sw = new ConfigElement<bool>(GetDPByName("DST.sw"), Resources.AutomatycznaZmianaCzasu, true);
            DST_tm = new ConfigElement<string>(GetDPByName("DST.tm"), Resources.CPT04EGeneralModel26_CPT04EGeneralModel26_Czas_najbliższej_automatycznej_zmiany_czasu, string.Empty);
            IOstate = new ConfigElement<IOStates>(GetDPByName("IO.state"), Resources.CPT04EGeneralModel26_CPT04EGeneralModel26_Stan_wyjść_wejść, description: Resources.CPT04EGeneralModel26_CPT04EGeneralModel26_Stan_wyjść_wejść);
            LCDsw = new ConfigElement<bool>(GetDPByName("LCD.off.sw"), "LCD Auto-OFF");
            LCDtm = new ConfigElement<byte>(GetDPByName("LCD.off.tm"), Resources.CPT04EGeneralModel26_CPT04EGeneralModel26_Czas_Auto_OFF, 30);
            BillingHour = new ConfigElement<byte>(GetDPByName("Billing.Hour"), GetDPByName("Billing.Hour").Description, 6);
            BillingDay = new ConfigElement<byte>(GetDPByName("Billing.Day"), GetDPByName("Billing.Day").Description, 1);
            BillingMonth = new ConfigElement<byte>(GetDPByName("Billing.Month"), GetDPByName("Billing.Month").Description, 1);
            Token = new ConfigElement<ushort>(GetDPByName("Token"), GetDPByName("Token").Description);

            // Devices name the recording period parameter either "DB.Period.dtau" or "Period"; the
            // newer name is tried first.
            try
            {
                // Any exception from the lookup or construction falls through to the older name
                // below.
                Period = new ConfigElement<DBPeriod>(GetDPByName("DB.Period.dtau"), GetDPByName("DB.Period.dtau").Description, DBPeriod.M60);
            }
            catch (System.Exception)
            {
                // If this lookup also fails, the exception leaves the constructor and the page is
                // not built.
                Period = new ConfigElement<DBPeriod>(GetDPByName("Period"), GetDPByName("Period").Description, DBPeriod.M60);
            }
            
            DevDesc = new ConfigElement<string>(GetDPByName("Dev.Desc"), GetDPByName("Dev.Desc").Description, string.Empty);
            BatCap = new ConfigElement<float>(GetDPByName("BAT.Cap"), GetDPByName("BAT.Cap").Description);
            INChgCnt = new ConfigElement<uint>(GetDPByName("IN.Chg.Cnt"), GetDPByName("IN.Chg.Cnt").Description);
            // The language of the detailed parameter descriptions defaults to SysLanguage.PL.
            SysLang = new ConfigElement<SysLanguage>(GetDPByName("Sys.Lang"), GetDPByName("Sys.Lang").Description, SysLanguage.PL, description: Resources.CPT04EGeneralModel26_CPT04EGeneralModel26_Wersja_językowa_szczegółowych_opisów_parametrów_w_protokole_Gaz_Modem);
            AfkState = new ConfigElement<byte>(GetDPByName("AFK.state"), GetDPByName("AFK.state").Description);
        }

        public override string Name
        {
            get { return Resources.generalTitle; }
        }

        public ConfigElement<bool> DST_sw { get; private set; }

        public ConfigElement<string> DST_tm { get; private set; }

        public ConfigElement<IOStates> IOstate { get; private set; }

        public ConfigElement<bool> LCDsw { get; private set; }

        public ConfigElement<byte> LCDtm { get; private set; }

        public ConfigElement<byte> BillingDay { get; private set; }

        public ConfigElement<byte> BillingHour { get; private set; }

        public ConfigElement<byte> BillingMonth { get; private set; }

        public ConfigElement<ushort> Token { get; private set; }

        public ConfigElement<DBPeriod> Period { get; private set; }

        public ConfigElement<string> DevDesc { get; private set; }

        public ConfigElement<float> BatCap { get; private set; }

        public ConfigElement<uint> INChgCnt { get; private set; }

        public ConfigElement<SysLanguage> SysLang { get; private set; }

        public ConfigElement<byte> AfkState { get; private set; }
    }
}
