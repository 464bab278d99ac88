#region Imports

using System;
using DORRENIX.Properties;
using ObraLix;
using EvmeLix.GazModem;

#endregion

namespace DORRENIX.Configuration.Model.CPT04E
{
    /// <summary>
    /// Interfaces page for devices that also expose the legacy M-Bus mode setting.
    /// </summary>
    public class CPT04EInterfacesModel41 : CPT04EInterfacesModel
    {
        public CPT04EInterfacesModel41(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Built after every base interface field, since the base constructor runs first;
            // defaults to MBusMode.INT64.
            INT_MBus_Legacy = new ConfigElement<MBusMode>(GetDPByName("INT.MBus.Legacy"), GetDPByName("INT.MBus.Legacy").Description, MBusMode.INT64);
        }

        public ConfigElement<MBusMode> INT_MBus_Legacy { get; private set; }
    }

    /// <summary>
    /// Communication interface page: serial link, protocol addresses, encoder, 4-20 mA output and
    /// external power.
    /// </summary>
    public class CPT04EInterfacesModel : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.COMPort; }
        }

        public CPT04EInterfacesModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Interface type defaults to NONE; the serial link defaults to 9600 bps, no parity and
            // one stop bit.
            INTtype = new ConfigElement<INTType>(GetDPByName("INT.type"), GetDPByName("INT.type").Description, INTType.NONE);
            INTbps = new ConfigElement<UInt32>(GetDPByName("INT.bps"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Szybkość_transmisji, 9600);
            INTparity = new ConfigElement<ParityMode>(GetDPByName("INT.parity"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Parzystość, ParityMode.NONE);
            INTstoBits = new ConfigElement<StopBit>(GetDPByName("INT.stopBits"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Bity_stopu, StopBit.S1);
            INT_rs_delay = new ConfigElement<UInt16>(GetDPByName("INT.RS.delay"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Opóźnienie_odpowiedzi, description: Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Opóźnienie_odpowiedzi_na_interfejsie_RS485);
            // The GAZ-MODEM, Modbus and M-Bus addresses all default to 1.
            INT_GM_adr = new ConfigElement<UInt16>(GetDPByName("INT.GM.Adr"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Adres_GAZ_MODEM, 1);
            INT_MB_adr = new ConfigElement<byte>(GetDPByName("INT.MB.Adr"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Adres_Modbus, 1);
            // These three Modbus flags use the parameter name as their label.
            INT_MB_sb = new ConfigElement<bool>(GetDPByName("INT.MB.sb"), "INT.MB.sb");
            INT_MB_sw = new ConfigElement<bool>(GetDPByName("INT.MB.sw"), "INT.MB.sw");
            INT_MB_sd = new ConfigElement<bool>(GetDPByName("INT.MB.sd"), "INT.MB.sd");
            INT_MBus_Adr = new ConfigElement<byte>(GetDPByName("INT.MBus.Adr"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Adres_M_Bus, 1);
            INT_encF = new ConfigElement<byte>(GetDPByName("INT.Enc.f"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Częstość_danych, 1);
            INT_EncI = new ConfigElement<byte>(GetDPByName("INT.Enc.i"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Interwał_tabliczki, 1);
            // Measured and test current values have no default.
            INT_4_20_val = new ConfigElement<UInt32>(GetDPByName("INT.4_20.val"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Aktualny_prąd_);
            INT_4_20_val_tst = new ConfigElement<UInt32>(GetDPByName("INT.4_20.val.tst"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Testowy_prąd);
            // Qm at 4 mA and at 20 mA set the ends of the current output scale.
            INT_4_20_val_lo = new ConfigElement<float>(GetDPByName("INT.4_20.val.lo"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Qm_dla_4mA);
            INT_4_20_val_hi = new ConfigElement<float>(GetDPByName("INT.4_20.val.hi"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Qm_dla_20mA);
            INT_4_20_RngE_lo = new ConfigElement<UInt16>(GetDPByName("INT.4_20.RngE.lo"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Rozszerz__4mA_o__);
            INT_4_20_RngE_hi = new ConfigElement<UInt16>(GetDPByName("INT.4_20.RngE.hi"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Rozszerz__20mA_o__);
            // External power defaults to the unplugged state, with the same text as label and
            // description.
            INT_Pwr_state = new ConfigElement<PwrState>(GetDPByName("INT.Pwr.state"), Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Zasilanie_zewnętrze, PwrState.MYSYS__EXT_eePowerStatus_Unplugged, description: Resources.CPT04EInterfacesModel_CPT04EInterfacesModel_Zasilanie_zewnętrze); 
        }

        public override string Name
        {
            // The page name is a fixed string, not a resource, so it is not translated.
            get { return "Interface"; }
        }

        public ConfigElement<INTType> INTtype { get; private set; }

        public ConfigElement<UInt32> INTbps { get; private set; }

        public ConfigElement<ParityMode> INTparity { get; private set; }

        public ConfigElement<StopBit> INTstoBits { get; private set; }

        public ConfigElement<UInt16> INT_rs_delay { get; private set; }

        public ConfigElement<UInt16> INT_GM_adr { get; private set; }

        public ConfigElement<byte> INT_MB_adr { get; private set; }

        public ConfigElement<bool> INT_MB_sb { get; private set; }

        public ConfigElement<bool> INT_MB_sw { get; private set; }

        public ConfigElement<bool> INT_MB_sd { get; private set; }

        public ConfigElement<byte> INT_MBus_Adr { get; private set; }

        public ConfigElement<byte> INT_encF { get; private set; }

        public ConfigElement<byte> INT_EncI { get; private set; }

        public ConfigElement<UInt32> INT_4_20_val { get; private set; }

        public ConfigElement<UInt32> INT_4_20_val_tst { get; private set; }

        public ConfigElement<float> INT_4_20_val_lo { get; private set; }

        public ConfigElement<float> INT_4_20_val_hi { get; private set; }

        public ConfigElement<UInt16> INT_4_20_RngE_lo { get; private set; }

        public ConfigElement<UInt16> INT_4_20_RngE_hi { get; private set; }

        public ConfigElement<PwrState> INT_Pwr_state { get; private set; }
    }
}
