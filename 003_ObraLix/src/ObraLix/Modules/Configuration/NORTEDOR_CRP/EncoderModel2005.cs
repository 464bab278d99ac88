using EvmeLix.GazModem;
using DORRENIX.Properties;
using System;
using EvmeLix;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP
{
    public class EncoderModel2005 : ModelConfigBase
    {
        public EncoderModel2005(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp) {
            VmEnc = new ConfigElement<double>(GetDPByName("VmEnc"), Resources.StanLicznikaVm, 0);
            // The default power byte 37 has bits 6 and 7 clear, so it reads as Normal mode with
            // Vzas 37.
            EncPwr = new EncPwrData(base.GetDPByName("EncPwr"), Resources.KonfiguracjaZasilania, 37);
        }

        public override string Name { get { return Resources.Enkoder; } }
        public override ImgElement Image { get { return ImgElement.Encoder; } }
        public EncPwrData EncPwr { get; private set; }
        public ConfigElement<double> VmEnc { get; private set; }
    }

    public class EncoderModel2018 : ModelConfigBase
    {
        public EncoderModel2018(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp) {
            VmEnc = new ConfigElement<double>(GetDPByName("VmEnc"), Resources.StanLicznikaVm, 0);
            EncPwr = new EncPwrData(base.GetDPByName("EncPwr"), Resources.KonfiguracjaZasilania, 37);
        }

        public override string Name { get { return Resources.Enkoder; } }
        public override ImgElement Image { get { return ImgElement.Encoder; } }
        public EncPwrData EncPwr { get; private set; }
        public ConfigElement<double> VmEnc { get; private set; }
    }

    public class GasCountersModel1020 : ModelConfigBase
    {
        public override ImgElement Image { get { return ImgElement.GasCounters; } }

        public GasCountersModel1020(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp) {
            Vm = new ConfigElement<ulong>(GetDPByName("Vm"), Resources.gc2, 0);
            Vb = new ConfigElement<ulong>(GetDPByName("Vb"), Resources.gc3, 0);
            Vbe = new ConfigElement<ulong>(GetDPByName("Vbe"), Resources.gc4, 0);
            Vbs = new ConfigElement<ulong>(GetDPByName("Vbs"), Resources.gc5, 0);
            E = new ConfigElement<ulong>(GetDPByName("E"), Resources.gc6, 0);
            Ee = new ConfigElement<ulong>(GetDPByName("Ee"), Resources.gc7, 0);
            Es = new ConfigElement<ulong>(GetDPByName("Es"), Resources.LicznikSumarycznyEEe, 0);

            Qm = new ConfigElement<uint>(GetDPByName("Qm"), Resources.gc8, 0);
            Qb = new ConfigElement<uint>(GetDPByName("Qb"), Resources.gc9, 0);
        }

        public override string Name { get { return Resources.gc1; } }

        public ConfigElement<ulong> Vm { get; private set; }
        public ConfigElement<ulong> Vb { get; private set; }
        public ConfigElement<ulong> Vbe { get; private set; }
        public ConfigElement<ulong> Vbs { get; private set; }
        public ConfigElement<ulong> E { get; private set; }
        public ConfigElement<ulong> Ee { get; private set; }
        public ConfigElement<ulong> Es { get; private set; }
        public ConfigElement<uint> Qm { get; private set; }
        public ConfigElement<uint> Qb { get; private set; }
    }

    public class GasCountersModel61047 : GasCountersModel1023
    {
        /// <summary>
        /// The volume counter and the three limit models are supplied by the caller and passed to
        /// the base class; only the reverse-flow counters and flag are read here.
        /// </summary>
        public GasCountersModel61047(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp, ConfigElement<ulong> vm, LimitsModel qr, LimitsModel qm, LimitsModel qb)
            : base(devID, dp, vm, qr, qm, qb) {
            LFr = new ConfigElement<uint>(GetDPByName("LFr"), GetDPByName("LFr").Name, 0);
            Er = new ConfigElement<ulong>(GetDPByName("Er"), GetDPByName("Er").Name, 0);
            Vbr = new ConfigElement<ulong>(GetDPByName("Vbr"), GetDPByName("Vbr").Name, 0);
            Vmr = new ConfigElement<ulong>(GetDPByName("Vmr"), GetDPByName("Vmr").Name, 0);
            // The property is Vbsr but the data point it reads is "Vbrs".
            Vbsr = new ConfigElement<long>(GetDPByName("Vbrs"), GetDPByName("Vbrs").Name, 0);
            Reverse = new ConfigElement<bool>(GetDPByName("Reverse"), GetDPByName("Reverse").Name, false);
        }

        public ConfigElement<uint> LFr { get; private set; }
        public ConfigElement<ulong> Er { get; private set; }
        public ConfigElement<ulong> Vbr { get; private set; }
        public ConfigElement<ulong> Vmr { get; private set; }
        public ConfigElement<long> Vbsr { get; private set; }

        public ConfigElement<bool> Reverse { get; private set; }

        /// <summary>
        /// Reverse is the only element listed for writing. The base class in this file lists none.
        /// </summary>
        public override ConfigElementBase[] ItemsToWrite { get { return new ConfigElementBase[] { Reverse }; } }
    }

    public class GasCountersModelNU : ModelConfigBase
    {
        public override ImgElement Image { get { return ImgElement.GasCounters; } }

        public GasCountersModelNU(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp, ConfigElement<double> vm, LimitsModel qr, LimitsModel qm, LimitsModel qb)
            : base(devID, dp) {
            Vm = vm;
            Vb = new ConfigElement<double>(GetDPByName("Vb_dbl"), "Vb", 0);
            Vbe = new ConfigElement<double>(GetDPByName("Vbe_dbl"), "Vbe", 0);
            Vbs = new ConfigElement<double>(GetDPByName("Vbs_dbl"), "Vbs", 0);
            E = new ConfigElement<double>(GetDPByName("E_dbl"), "E", 0);
            Ee = new ConfigElement<double>(GetDPByName("Ee_dbl"), "Ee", 0);
            Es = new ConfigElement<double>(GetDPByName("Es_dbl"), "Es", 0);

            // The high-resolution flow points are tried first. Where either lookup throws, the
            // plain "Qm" and "Qb" points are used instead.
            DPItem dpQm = null, dpQb = null;

            try {
                dpQm = GetDPByName("QmHres");
                // If "QmHres" is found but "QbHres" throws, dpQb stays null and only Qb falls
                // back.
                dpQb = GetDPByName("QbHres");
            }
            catch (Exception) {
                //resources for new gas meters are not accessible
            }

            if (dpQm == null) {
                dpQm = GetDPByName("Qm");
            }

            if (dpQb == null) {
                dpQb = GetDPByName("Qb");
            }

            // The element names come from whichever data point was chosen, so the displayed name
            // shows which variant is in use.
            Qm = new ConfigElement<uint>(dpQm, dpQm.Name, 0);
            Qb = new ConfigElement<uint>(dpQb, dpQb.Name, 0);

            this.QrLimits = qr;
            this.QmLimits = qm;
            this.QbLimits = qb;

            Vbr = new ConfigElement<double>(GetDPByName("Vbr_dbl"), "Vbr", 0);
            Vbsr = new ConfigElement<double>(GetDPByName("Vbrs_dbl"), "Vbrs", 0);
            Vmr = new ConfigElement<double>(GetDPByName("Vmr_dbl"), "Vmr", 0);
            Er = new ConfigElement<double>(GetDPByName("Er_dbl"), "Er", 0);
            Ers = new ConfigElement<double>(GetDPByName("Ers_dbl"), "Ers", 0);
            RevDir = new ConfigElement<bool>(GetDPByName("RevDir"), GetDPByName("RevDir").Name, false);
        }

        public LimitsModel QrLimits { get; private set; }
        public LimitsModel QmLimits { get; private set; }
        public LimitsModel QbLimits { get; private set; }

        public override string Name { get { return Resources.gc1; } }

        public ConfigElement<double> Er { get; private set; }
        public ConfigElement<double> Ers { get; private set; }
        public ConfigElement<double> Vbr { get; private set; }
        public ConfigElement<double> Vmr { get; private set; }
        public ConfigElement<double> Vbsr { get; private set; }

        public ConfigElement<double> Vm { get; private set; }
        public ConfigElement<double> Vb { get; private set; }
        public ConfigElement<double> Vbe { get; private set; }
        public ConfigElement<double> Vbs { get; private set; }
        public ConfigElement<double> E { get; private set; }
        public ConfigElement<double> Ee { get; private set; }
        public ConfigElement<double> Es { get; private set; }

        public ConfigElement<uint> Qm { get; private set; }
        public ConfigElement<uint> Qb { get; private set; }
        public ConfigElement<bool> RevDir { get; private set; }
    }

    public class GasMeterModelNU : ModelConfigBase
    {
        public override string Name { get { return Resources.Gazomierz; } }

        public override ImgElement Image { get { return ImgElement.GasMeter; } }

        public GasMeterModelNU(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp) {
            // The data point is looked up once and used for both the element and its name.
            var dpQmStop = GetDPByName("QmStop");

            QmStop = new ConfigElement<uint>(dpQmStop, dpQmStop.Name, 0);
            Vm = new ConfigElement<double>(GetDPByName("Vm_dbl"), "Vm", 0);
            ImpLF = new ConfigElement<LFWeight>(GetDPByName("impLF"), Resources.WagaLF, LFWeight.W_1);
            ImpHF = new ConfigElement<uint>(GetDPByName("impHF"), Resources.StałaGazomierza, 0);

            HfDl = new ConfigElement<double>(GetDPByName("eHFdl"), Resources.DolnyLimitBłęduHF, 0);
            HfGl = new ConfigElement<double>(GetDPByName("eHFgl"), Resources.GórnyLimitBłęduHF, 0);

            // The names seem crossed on purpose: dl/gl points are the Qm and Qb error limits,
            // while the "Qmmin" and "Qmmax" points feed the QR range.
            Qmmin = new ConfigElement<uint>(GetDPByName("dlQm"), Resources.LimitQmmin, 0);
            Qmmax = new ConfigElement<uint>(GetDPByName("glQm"), Resources.LimitQmmax, 0);
            Qbmin = new ConfigElement<uint>(GetDPByName("dlQb"), Resources.LimitQbmin, 0);
            Qbmax = new ConfigElement<uint>(GetDPByName("glQb"), Resources.LimitQbmax, 0);
            QRmmin = new ConfigElement<uint>(GetDPByName("Qmmin"), Resources.ZakresQmmin, 0);
            QRmmax = new ConfigElement<uint>(GetDPByName("Qmmax"), Resources.ZakresQmmax, 0);
            QmSource = new ConfigElement<QmSrc>(GetDPByName("Qm src"), Resources.ŹródłoStrumieniaQm, QmSrc.HF);
            Dr = new ConfigElement<ushort>(GetDPByName("Dr"), Resources.ŚrednicaRurociąguWWarunkachPomiaru, 0);

            // The limit models wrap the same element instances, so a change made through a limit
            // is the same change as one made through the matching property.
            this.QRLimits = new LimitsModel(QRmmin, QRmmax);
            this.QBLimits = new LimitsModel(Qbmin, Qbmax);
            this.QMLimits = new LimitsModel(Qmmin, Qmmax);
            this.HfLimits = new LimitsModel(HfDl, HfGl);

            // The property is Reverse but it reads the "LF-Encoder" data point.
            Reverse = new ConfigElement<bool>(GetDPByName("LF-Encoder"), GetDPByName("LF-Encoder").Name, false);

        }

        public ConfigElement<uint> QmStop { get; private set; }
        public LimitsModel QRLimits { get; private set; }
        public LimitsModel QMLimits { get; private set; }
        public LimitsModel QBLimits { get; private set; }
        public LimitsModel HfLimits { get; private set; }
        public ConfigElement<double> Vm { get; private set; }
        public ConfigElement<LFWeight> ImpLF { get; private set; }
        public ConfigElement<uint> ImpHF { get; private set; }

        public ConfigElement<double> HfDl { get; private set; }
        public ConfigElement<double> HfGl { get; private set; }
        public ConfigElement<uint> QRmmin { get; private set; }
        public ConfigElement<uint> QRmmax { get; private set; }
        public ConfigElement<uint> Qmmin { get; private set; }
        public ConfigElement<uint> Qmmax { get; private set; }
        public ConfigElement<uint> Qbmin { get; private set; }
        public ConfigElement<uint> Qbmax { get; private set; }
        public ConfigElement<QmSrc> QmSource { get; private set; }
        public ConfigElement<ushort> Dr { get; private set; }
        public ConfigElement<bool> Reverse { get; private set; }
    }

    /// <summary>
    /// One power byte packed as bit 7 set for off, bit 6 set for power mode, and bits 0 to 5 for
    /// Vzas.
    /// </summary>
    public class EncPwrData : ConfigElement<byte>
    {
        public EncPwrData(DPItem dp, string name, byte value, IValidator<byte> valid = null)
            : base(dp, name, value, valid) {
            // Every Value change also raises notices for the derived Vzas, IsOn and Mode
            // properties, so bindings to them refresh.
            this.PropertyChanged += ConfigItemGMCfgFormat_PropertyChanged;
            // These notices are raised once at construction, so the initial value is shown at
            // once.
            OnPropertyChanged("Vzas");
            OnPropertyChanged("IsOn");
            OnPropertyChanged("Mode");
        }

        private void ConfigItemGMCfgFormat_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if (e.PropertyName == "Value") {
                OnPropertyChanged("Vzas");
                OnPropertyChanged("IsOn");
                OnPropertyChanged("Mode");
            }
        }

        public EncoderMode Mode {
            get {
                // Off takes priority: with bit 7 set, bit 6 is not looked at.
                if (IsOn == false) {
                    return EncoderMode.Off;
                }

                if (Value.GetBit(6) == true) {
                    return EncoderMode.Power;
                }

                return EncoderMode.Normal;
            }

            set {
                // Every branch changes only bits 6 and 7 and keeps the Vzas bits.
                if (value == EncoderMode.Off) {
                    byte v = Value.SetBit(7, true);
                    v = v.SetBit(6, false);
                    this.Value = v;
                }
                else if (value == EncoderMode.Normal) {
                    byte v = Value.SetBit(7, false);
                    v = v.SetBit(6, false);
                    this.Value = v;
                }
                else if (value == EncoderMode.Power) {
                    byte v = Value.SetBit(7, false);
                    v = v.SetBit(6, true);
                    this.Value = v;
                }
            }
        }

        public bool IsOn {
            get {
                // Inverted: a clear bit 7 means on.
                return Value.GetBit(7) == false;
            }
        }

        public byte Vzas {
            get {
                // Keeps the low six bits, 0 to 63. For example, 0xE5 gives 0x25, which is 37.
                return (byte)(Value & 0x3F);
            }
            set {
                // The mode bits are kept. The new value is ORed in without masking, so a value
                // above 63 also sets mode bits; for example, 0x40 switches on power mode.
                byte gotVzas = (byte)(Value & 0xC0);
                gotVzas |= value;
                this.Value = gotVzas;
            }
        }
    }

    public class VmCRP03a : ModelConfigBase
    {
        public override string Name { get { return Resources.Gazomierz; } }

        public override ImgElement Image { get { return ImgElement.GasMeter; } }

        public VmCRP03a(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp) {

            Vm = new ConfigElement<ulong>(GetDPByName("Vm"), Resources.gc2, 0);
            ImpLF = new ConfigElement<LFWeight>(GetDPByName("impLF"), Resources.WagaLF, LFWeight.W_1);
            Qm = new ConfigElement<uint>(GetDPByName("Qm"), Resources.gc8, 0);
            Qmmin = new ConfigElement<uint>(GetDPByName("dlQm"), Resources.LimitQmmin, 0);
            Qmmax = new ConfigElement<uint>(GetDPByName("glQm"), Resources.LimitQmmax, 0);
            QRmmin = new ConfigElement<uint>(GetDPByName("Qmmin"), Resources.ZakresQmmin, 0);
            QRmmax = new ConfigElement<uint>(GetDPByName("Qmmax"), Resources.ZakresQmmax, 0);
            Dr = new ConfigElement<ushort>(GetDPByName("Dr"), Resources.ŚrednicaRurociąguWWarunkachPomiaru, 0);

            this.QRLimits = new LimitsModel(QRmmin, QRmmax);
            this.QMLimits = new LimitsModel(Qmmin, Qmmax);
        }

        public LimitsModel QRLimits { get; private set; }
        public LimitsModel QMLimits { get; private set; }

        public ConfigElement<uint> Qm { get; private set; }
        public ConfigElement<ulong> Vm { get; private set; }
        public ConfigElement<LFWeight> ImpLF { get; private set; }
        public ConfigElement<uint> QRmmin { get; private set; }
        public ConfigElement<uint> QRmmax { get; private set; }
        public ConfigElement<uint> Qmmin { get; private set; }
        public ConfigElement<uint> Qmmax { get; private set; }
        public ConfigElement<ushort> Dr { get; private set; }
    }

    public class EncoderModel : ModelConfigBase
    {
        public EncoderModel(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp) {
            // In this model VmEnc is read as uint, while the 2005 and 2018 models read it as
            // double.
            VmEnc = new ConfigElement<uint>(GetDPByName("VmEnc"), Resources.StanLicznikaVm, 0);
            EncPwr = new EncPwrData(base.GetDPByName("EncPwr"), Resources.KonfiguracjaZasilania, 37);
        }

        public override string Name { get { return Resources.Enkoder; } }
        public override ImgElement Image { get { return ImgElement.Encoder; } }
        public EncPwrData EncPwr { get; private set; }
        public ConfigElement<uint> VmEnc { get; private set; }
    }

    public class GasCountersModel : ModelConfigBase
    {
        public override ImgElement Image { get { return ImgElement.GasCounters; } }

        public GasCountersModel(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp) {

            Vm = new ConfigElement<ulong>(GetDPByName("Vm"), Resources.gc2, 0);
            Vb = new ConfigElement<ulong>(GetDPByName("Vb"), Resources.gc3, 0);
            Vbe = new ConfigElement<ulong>(GetDPByName("Vbe"), Resources.gc4, 0);
            Vbs = new ConfigElement<ulong>(GetDPByName("Vbs"), Resources.gc5, 0);
            E = new ConfigElement<ulong>(GetDPByName("E"), Resources.gc6, 0);
            Ee = new ConfigElement<ulong>(GetDPByName("Ee"), Resources.gc7, 0);
            // Here Qm is ushort, while every other counters model uses uint, so this data point is
            // read at a narrower width.
            Qm = new ConfigElement<ushort>(GetDPByName("Qm"), Resources.gc8, 0);
            Qb = new ConfigElement<uint>(GetDPByName("Qb"), Resources.gc9, 0);
        }

        public override string Name { get { return Resources.gc1; } }

        public ConfigElement<ulong> Vm { get; private set; }
        public ConfigElement<ulong> Vb { get; private set; }
        public ConfigElement<ulong> Vbe { get; private set; }
        public ConfigElement<ulong> Vbs { get; private set; }
        public ConfigElement<ulong> E { get; private set; }
        public ConfigElement<ulong> Ee { get; private set; }
        public ConfigElement<ushort> Qm { get; private set; }
        public ConfigElement<uint> Qb { get; private set; }
    }

    public class GasCountersModel1023 : ModelConfigBase
    {
        public override ImgElement Image { get { return ImgElement.GasCounters; } }

        public GasCountersModel1023(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp, ConfigElement<ulong> vm, LimitsModel qr, LimitsModel qm, LimitsModel qb)
            : base(devID, dp) {
            Vm = vm;
            // Each data point is looked up twice, once for the element and once for its name.
            Vb = new ConfigElement<ulong>(GetDPByName("Vb"), GetDPByName("Vb").Name, 0);
            Vbe = new ConfigElement<ulong>(GetDPByName("Vbe"), GetDPByName("Vbe").Name, 0);
            Vbs = new ConfigElement<ulong>(GetDPByName("Vbs"), GetDPByName("Vbs").Name, 0);
            E = new ConfigElement<ulong>(GetDPByName("E"), GetDPByName("E").Name, 0);
            Ee = new ConfigElement<ulong>(GetDPByName("Ee"), GetDPByName("Ee").Name, 0);
            Es = new ConfigElement<ulong>(GetDPByName("Es"), GetDPByName("Es").Name, 0);

            Qm = new ConfigElement<uint>(GetDPByName("Qm"), GetDPByName("Qm").Name, 0);
            Qb = new ConfigElement<uint>(GetDPByName("Qb"), GetDPByName("Qb").Name, 0);
            LF = new ConfigElement<uint>(GetDPByName("LF"), GetDPByName("LF").Name, 0);
            this.QrLimits = qr;
            this.QmLimits = qm;
            this.QbLimits = qb;
        }
        public LimitsModel QrLimits { get; private set; }
        public LimitsModel QmLimits { get; private set; }
        public LimitsModel QbLimits { get; private set; }
        public override string Name { get { return Resources.gc1; } }
        public override ConfigElementBase[] ItemsToWrite { get { return new ConfigElementBase[] { }; } }
        public ConfigElement<ulong> Vm { get; private set; }
        public ConfigElement<ulong> Vb { get; private set; }
        public ConfigElement<ulong> Vbe { get; private set; }
        public ConfigElement<ulong> Vbs { get; private set; }
        public ConfigElement<ulong> E { get; private set; }
        public ConfigElement<ulong> Ee { get; private set; }
        public ConfigElement<ulong> Es { get; private set; }
        public ConfigElement<uint> Qm { get; private set; }
        public ConfigElement<uint> Qb { get; private set; }
        public ConfigElement<uint> LF { get; private set; }
    }

    public class GasCountersModel2 : ModelConfigBase
    {
        public override ImgElement Image { get { return ImgElement.GasCounters; } }

        public GasCountersModel2(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp) {

            Vm = new ConfigElement<ulong>(GetDPByName("Vm"), Resources.gc2, 0);
            Vb = new ConfigElement<ulong>(GetDPByName("Vb"), Resources.gc3, 0);
            Vbe = new ConfigElement<ulong>(GetDPByName("Vbe"), Resources.gc4, 0);
            Vbs = new ConfigElement<ulong>(GetDPByName("Vbs"), Resources.gc5, 0);
            E = new ConfigElement<ulong>(GetDPByName("E"), Resources.gc6, 0);
            Ee = new ConfigElement<ulong>(GetDPByName("Ee"), Resources.gc7, 0);


            Qm = new ConfigElement<uint>(GetDPByName("Qm"), Resources.gc8, 0);
            Qb = new ConfigElement<uint>(GetDPByName("Qb"), Resources.gc9, 0);
        }

        public override string Name { get { return Resources.gc1; } }

        public ConfigElement<ulong> Vm { get; private set; }
        public ConfigElement<ulong> Vb { get; private set; }
        public ConfigElement<ulong> Vbe { get; private set; }
        public ConfigElement<ulong> Vbs { get; private set; }
        public ConfigElement<ulong> E { get; private set; }
        public ConfigElement<ulong> Ee { get; private set; }

        public ConfigElement<uint> Qm { get; private set; }
        public ConfigElement<uint> Qb { get; private set; }
    }
}
