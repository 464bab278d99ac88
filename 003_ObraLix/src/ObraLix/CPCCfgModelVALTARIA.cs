/*
 * Builds the pressure-channel configuration for VALTARIA devices. An abstract base wraps the data
 * table items of four pressure channels, p1 to p4. Two version-specific subclasses add
 * measurement-interval items, and the second version also adds offsets and p1 statistics. Each
 * ConfigElement pairs one data table item, found by name, with a label, an optional default and an
 * optional validator. Each channel's format item is built first and then passed to every float
 * item of that channel, so one format object is shared by that channel's reading, range, Jp and
 * limit items. Subclass constructors run after the base constructor, so FormatP1 to FormatP4
 * already exist when they use them.
 */
namespace ObraLix {
    using EvmeLix.GazModem;
    using DORRENIX;
    using Properties = DORRENIX.Properties;
    using CRP03Configurator;

    /// <summary>
    /// Model konfiguracji CPC dla VALTARIA, dla procedur wspomnianych modeli
    /// </summary>
    public abstract class CPCCfgCRP03Model : ModelConfigBase {
        #region properties

        /// <summary>
        /// Fixed picture selector: every instance of every subclass reports the pressure image.
        /// </summary>
        public override ImgElement Image {
            get { return ImgElement.Pressure; }
        }

        public override string Name {
            get { return Properties.Resources.Ciśnienie; }
        }

        /// <summary>
        /// Global CPC configuration item; AuxCPCActive decides its result from this item's external
        /// and enable flags.
        /// </summary>
        public ConfigItemGM2CPCCfg CPCConfig { get; private set; }

        #region serial numbers
        /// <summary>
        /// Serial numbers of the four channels: plain uint items with no default, validator or
        /// channel format.
        /// </summary>
        public ConfigElement<uint> p1SN { get; private set; }
        public ConfigElement<uint> p2SN { get; private set; }

        public ConfigElement<uint> p3SN { get; private set; }
        public ConfigElement<uint> p4SN { get; private set; }
        #endregion

        /// <summary>
        /// These items exist for channels 3 and 4 only; channels 1 and 2 have no counterpart here.
        /// </summary>
        public ConfigElement<ushort> gmCpc3 { get; private set; }
        public ConfigElement<ushort> gmCpc4 { get; private set; }

        #region measures
        /// <summary>
        /// Current readings default to NaN rather than 0, so a reading that has not been read stays
        /// distinguishable from a measured zero.
        /// </summary>
        public ConfigElement<float> p1 { get; private set; }                    //	p1 : wartość aktualnie przesyłanego ciśnienia mierzonego
        public ConfigElement<float> p2 { get; private set; }                    //	p2 : wartość aktualnie przesyłanego ciśnienia mierzonego
        public ConfigElement<float> p3 { get; private set; }                    //	p3 : wartość aktualnie przesyłanego ciśnienia mierzonego
        public ConfigElement<float> p4 { get; private set; }                    //	p4 : wartość aktualnie przesyłanego ciśnienia mierzonego           
        
        #endregion

        #region ranges

        /// <summary>
        /// Measurement range ends, one min and one max per channel, each tied to its channel's
        /// format item and defaulting to NaN.
        /// </summary>
        public ConfigElement<float> p1min { get; private set; }
        public ConfigElement<float> p2min { get; private set; }
        public ConfigElement<float> p3min { get; private set; }
        public ConfigElement<float> p4min { get; private set; }
        public ConfigElement<float> p1max { get; private set; }
        public ConfigElement<float> p2max { get; private set; }
        public ConfigElement<float> p3max { get; private set; }
        public ConfigElement<float> p4max { get; private set; }
        #endregion

        /// <summary>
        /// Each Jp item defaults to 0 and uses the shared validator that rejects negative values.
        /// </summary>
        public ConfigElement<float> Jp1 { get; private set; }
        public ConfigElement<float> Jp2 { get; private set; }
        public ConfigElement<float> Jp3 { get; private set; }
        public ConfigElement<float> Jp4 { get; private set; }
        
        #region limits
        /// <summary>
        /// One limit pair per channel; dlpN and glpN are bundled into PNLimits at the end of the
        /// base constructor.
        /// </summary>
        public ConfigElement<float> dlp1 { get; private set; }
        public ConfigElement<float> glp1 { get; private set; }
        public ConfigElement<float> dlp2 { get; private set; }
        public ConfigElement<float> glp2 { get; private set; }
        public ConfigElement<float> dlp3 { get; private set; }
        public ConfigElement<float> glp3 { get; private set; }
        public ConfigElement<float> dlp4 { get; private set; }
        public ConfigElement<float> glp4 { get; private set; }
        #endregion

        #region format
        /// <summary>
        /// One format configuration per channel, typed by Formats and PressureUnits, and
        /// constructed before every float item that refers to it.
        /// </summary>
        public ConfigItemCRP03FormatCfg<Formats, PressureUnits> FormatP1 { get; private set; }
        public ConfigItemCRP03FormatCfg<Formats, PressureUnits> FormatP2 { get; private set; }
        public ConfigItemCRP03FormatCfg<Formats, PressureUnits> FormatP3 { get; private set; }
        public ConfigItemCRP03FormatCfg<Formats, PressureUnits> FormatP4 { get; private set; }
        #endregion

        #region p_type
        /// <summary>
        /// These stay null unless all four items are found; see the p_type block in the
        /// constructor.
        /// </summary>
        public ConfigElement<string> p1typ { get; private set; }
        public ConfigElement<string> p2typ { get; private set; }
        public ConfigElement<string> p3typ { get; private set; }
        public ConfigElement<string> p4typ { get; private set; }
        #endregion
        #endregion

        #region constructor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="devID">Informacje o urządzeniu</param>
        /// <param name="dp">Tablica pozycji bazy danych z globalnymi danymi operacyjnymi</param>
        protected CPCCfgCRP03Model(GMDeviceID devID, DPItem[] dp) : base(devID, dp) {
            // Looked up under "CfgCPC", with ConfigCPC03.NONE as the default.
            this.CPCConfig = new ConfigItemGM2CPCCfg(base.GetDPByName("CfgCPC"), Properties.Resources.Konfiguracja, ConfigCPC03.NONE);

            // Returns an empty string for an accepted value and a message otherwise. For example,
            // -0.5 gives the message, while 0 and 3.2 give "". NaN also passes, because NaN < 0 is
            // false.
            IValidator<float> vfgtz = new FuncValidator<float>(val => val < 0 ? Properties.Resources.WartośćPowinnaByćWiększaLubRówna0 : "");

            #region format

            // Formats must be assigned before anything that uses them. Later calls pass the
            // current FormatPN reference, so a format that was still null at that moment would
            // leave those items holding null even after it is assigned.
            string p1vcfgn = "p1vcfg";
            FormatP1 = new ConfigItemCRP03FormatCfg<Formats, PressureUnits>(
                           base.GetDPByName(p1vcfgn),
                           Properties.Resources.cpc12 + " p1");
            string p2vcfgn = "p2vcfg";
            FormatP2 = new ConfigItemCRP03FormatCfg<Formats, PressureUnits>(
                           base.GetDPByName(p2vcfgn),
                           Properties.Resources.cpc12 + " p2");
            string p3vcfgn = "p3vcfg";
            FormatP3 = new ConfigItemCRP03FormatCfg<Formats, PressureUnits>(
                           base.GetDPByName(p3vcfgn),
                           Properties.Resources.cpc12 + " p3");
            string p4vcfgn = "p4vcfg";
            FormatP4 = new ConfigItemCRP03FormatCfg<Formats, PressureUnits>(
                           base.GetDPByName(p4vcfgn),
                           Properties.Resources.cpc12 + " p4");
            #endregion 
            
            #region jp1 
            // The label joins a resource text with the channel suffix, for example the cpc3 text
            // followed by " p1".
            string jp1n = "jp1";
            this.Jp1 = new ConfigElement<float>(
                          base.GetDPByName(jp1n, FormatP1),
                          Properties.Resources.cpc3 + " p1",
                          0,
                          vfgtz);

            string jp2n = "jp2";
            this.Jp2 = new ConfigElement<float>(
                           base.GetDPByName(jp2n, FormatP2),
                           Properties.Resources.cpc3 + " p2",
                           0,
                           vfgtz);

            string jp3n = "jp3";
            this.Jp3 = new ConfigElement<float>(
                           base.GetDPByName(jp3n, FormatP3),
                           Properties.Resources.cpc3 + " p3",
                           0,
                           vfgtz);

            string jp4n = "jp4";
            this.Jp4 = new ConfigElement<float>(
                           base.GetDPByName(jp4n, FormatP4),
                           Properties.Resources.cpc3 + " p4",
                           0,
                           vfgtz);
            #endregion 
            
            #region SN
            this.p1SN = new ConfigElement<uint>(
                           base.GetDPByName("p1SN"),
                           Properties.Resources.cpc4 + " p1");

            this.p2SN = new ConfigElement<uint>(
                           base.GetDPByName("p2SN"),
                           Properties.Resources.cpc4 + " p2");

            this.p3SN = new ConfigElement<uint>(
                           base.GetDPByName("p3SN"),
                           Properties.Resources.cpc4 + " p3");

            this.p4SN = new ConfigElement<uint>(
                           base.GetDPByName("p4SN"),
                           Properties.Resources.cpc4 + " p4");
            #endregion
             
            this.gmCpc3 = new ConfigElement<ushort>(
                            base.GetDPByName("GM_CPC3"),
                            Properties.Resources.cpc5 + " p3"
                          );

            this.gmCpc4 = new ConfigElement<ushort>(
                          base.GetDPByName("GM_CPC4"),
                          Properties.Resources.cpc5 + " p4"
                        );

            #region measures 
            // Each reading is looked up together with the format of the same number (p3 with
            // FormatP3, and so on); keep this pairing when editing or adding channels.
            this.p1 = new ConfigElement<float>(
                          base.GetDPByName("p1", FormatP1),
                          Properties.Resources.cpc15 + " p1",
                          float.NaN
                    );
            this.p2 = new ConfigElement<float>(
                         base.GetDPByName("p2", FormatP2),
                         Properties.Resources.cpc15 + " p2",
                         float.NaN
                   );
            this.p3 = new ConfigElement<float>(
                         base.GetDPByName("p3", FormatP3),
                         Properties.Resources.cpc15 + " p3",
                         float.NaN
                   );
            this.p4 = new ConfigElement<float>(
                         base.GetDPByName("p4", FormatP4),
                         Properties.Resources.cpc15 + " p4",
                         float.NaN
                   );

            #endregion 
            
            #region measure range
            // Both ends of one channel's range use that channel's format item and start as NaN.
            string p1minn = "p1min";
            this.p1min = new ConfigElement<float>(
                      base.GetDPByName(p1minn, FormatP1),
                      Properties.Resources.cpc6 + " p1 min",
                      float.NaN
                  );

            string p2minn = "p2min";
            this.p2min = new ConfigElement<float>(
                        base.GetDPByName(p2minn, FormatP2),
                        Properties.Resources.cpc6 + " p2 min",
                        float.NaN
                    );

            string p3minn = "p3min";
            this.p3min = new ConfigElement<float>(
                        base.GetDPByName(p3minn, FormatP3),
                        Properties.Resources.cpc6 + " p3 min",
                        float.NaN
                    );

            string p4minn = "p4min";
            this.p4min = new ConfigElement<float>(
                        base.GetDPByName(p4minn, FormatP4),
                        Properties.Resources.cpc6 + " p4 min",
                        float.NaN
                    );

            string p1maxn = "p1max";
            this.p1max = new ConfigElement<float>(
                         base.GetDPByName(p1maxn, FormatP1),
                         Properties.Resources.cpc6 + " p1 max",
                         float.NaN
                     );

            string p2maxn = "p2max";
            this.p2max = new ConfigElement<float>(
                        base.GetDPByName(p2maxn, FormatP2),
                        Properties.Resources.cpc6 + " p2 max",
                        float.NaN
                    );

            string p3maxn = "p3max";
            this.p3max = new ConfigElement<float>(
                        base.GetDPByName(p3maxn, FormatP3),
                        Properties.Resources.cpc6 + " p3 max",
                        float.NaN
                    );

            string p4maxn = "p4max";
            this.p4max = new ConfigElement<float>(
                        base.GetDPByName(p4maxn, FormatP4),
                        Properties.Resources.cpc6 + " p4 max",
                        float.NaN
                    );
            #endregion

            #region limits
            // Limit items default to NaN and feed the LimitsModel objects built at the end of this
            // constructor.
            string dlp1n = "dlp1";
            this.dlp1 = new ConfigElement<float>(
                        base.GetDPByName(dlp1n, FormatP1),
                        Properties.Resources.cpc7 + " p1",
                        float.NaN
                       );

            string glp1n = "glp1";
            this.glp1 = new ConfigElement<float>(
                        base.GetDPByName(glp1n, FormatP1),
                        Properties.Resources.cpc8 + " p1",
                        float.NaN
                     );

            string dlp2n = "dlp2";
            this.dlp2 = new ConfigElement<float>(
                       base.GetDPByName(dlp2n, FormatP2),
                       Properties.Resources.cpc7 + " p2",
                       float.NaN
                   );

            string glp2n = "glp2";
            this.glp2 = new ConfigElement<float>(
                        base.GetDPByName(glp2n, FormatP2),
                        Properties.Resources.cpc8 + " p2",
                        float.NaN
                    );

            string dlp3n = "dlp3";
            this.dlp3 = new ConfigElement<float>(
                       base.GetDPByName(dlp3n, FormatP3),
                       Properties.Resources.cpc7 + " p3",
                       float.NaN
                   );

            string glp3n = "glp3";
            this.glp3 = new ConfigElement<float>(
                        base.GetDPByName(glp3n, FormatP3),
                        Properties.Resources.cpc8 + " p3",
                        float.NaN
                    );

            string dlp4n = "dlp4";
            this.dlp4 = new ConfigElement<float>(
                      base.GetDPByName(dlp4n, FormatP4),
                      Properties.Resources.cpc7 + " p4",
                      float.NaN
                  );

            string glp4n = "glp4";
            this.glp4 = new ConfigElement<float>(
                        base.GetDPByName(glp4n, FormatP4),
                        Properties.Resources.cpc8 + " p4",
                        float.NaN
                    );
            #endregion 

            #region p_type
            // The four type items are optional and handled all-or-nothing: they are created only
            // when all four lookups return non-null. An exception from any lookup or construction
            // is caught, leaving every item not yet built null, so callers must expect null in
            // p1typ to p4typ.
            try {
                if (GetDPByName("p1typ") != null &&
                    GetDPByName("p2typ") != null &&
                    GetDPByName("p3typ") != null &&
                    GetDPByName("p4typ") != null) {
                    // All four share the same cpc11 label and an empty-string default.
                    this.p1typ = new ConfigElement<string>(
                                 base.GetDPByName("p1typ"),
                                 Properties.Resources.cpc11,
                                 ""
                    );

                    this.p2typ = new ConfigElement<string>(
                                 base.GetDPByName("p2typ"),
                                 Properties.Resources.cpc11,
                                 ""
                    );

                    this.p3typ = new ConfigElement<string>(
                                 base.GetDPByName("p3typ"),
                                 Properties.Resources.cpc11,
                                 ""
                    );

                    this.p4typ = new ConfigElement<string>(
                                 base.GetDPByName("p4typ"),
                                 Properties.Resources.cpc11,
                                 ""
                    );
                }
            } catch (System.Exception) {

            }

            #endregion


            // Built last because each needs its channel's limit items already assigned; run any
            // earlier and it would receive null.
            this.P1Limits = new LimitsModel(this.dlp1, this.glp1);
            this.P2Limits = new LimitsModel(this.dlp2, this.glp2);
            this.P3Limits = new LimitsModel(this.dlp3, this.glp3);
            this.P4Limits = new LimitsModel(this.dlp4, this.glp4);
        }

        /// <summary>
        /// Helper method
        /// </summary>
        /// <typeparam name="T">Type parameter</typeparam>
        /// <param name="val">Value</param>
        /// <returns>True/False</returns>
        private bool AuxCPCActive<T>(T val) {
            // && binds tighter than ||, so this reads: (CPC01 external and enabled) or (CPC02
            // external and enabled) or CPC03 enabled or CPC04 enabled. Example: CPC01 external but
            // disabled, CPC02 enabled but not external, CPC03 and CPC04 off gives false; enabling
            // CPC04 alone then gives true. The result comes from the CPCConfig flags alone.
            if (this.CPCConfig.CPC01External && this.CPCConfig.CPC01Enable ||
               this.CPCConfig.CPC02External && this.CPCConfig.CPC02Enable ||
               this.CPCConfig.CPC03Enable || this.CPCConfig.CPC04Enable) {

                return true;
            } else {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Each pairs the dlpN and glpN items of one channel; set once, at the end of the base
        /// constructor.
        /// </summary>
        public LimitsModel P1Limits { get; private set;}
        public LimitsModel P2Limits { get; private set;}
        public LimitsModel P3Limits { get; private set;}
        public LimitsModel P4Limits { get; private set;}
    }

    /// <summary>
    /// Model konfiguracji CPC dla VALTARIA w wersji pierwszej 
    /// </summary>
    public class CPCCfgCRP03Modelv1 : CPCCfgCRP03Model {
        #region constructor
        /// <summary>
        /// First version: the interval items are single bytes labelled with fixed resource texts.
        /// </summary>
        public CPCCfgCRP03Modelv1(GMDeviceID devID, DPItem[] dp) : base(devID, dp) {

            // The internal interval comes from "RdCpcInt" with default 1, and the external one
            // from "RdCpcAux" with default 10. Neither has a validator, so any byte value from 0
            // to 255 is accepted.
            this.FreqInt = new ConfigElement<byte>(
                           base.GetDPByName("RdCpcInt"),
                           Properties.Resources.cpc9,
                           (byte)1
                         );

            this.FreqExt = new ConfigElement<byte>(
                              base.GetDPByName("RdCpcAux"),
                              Properties.Resources.cpc10,
                              (byte)10
                           );
        }
        #endregion
        #region properties
        /// <summary>
        /// Declared only on this subclass; v2 declares ushort properties with the same names over
        /// other items, so code holding the abstract type reaches neither.
        /// </summary>
        public ConfigElement<byte> FreqInt { get; private set; }
        public ConfigElement<byte> FreqExt { get; private set; }
        #endregion
    }

    /// <summary>
    /// Model konfiguracji CPC dla VALTARIA w wersji drugiej 
    /// </summary>
    public class CPCCfgCRP03Modelv2 : CPCCfgCRP03Model {
        #region constructor
        /// <summary>
        /// Second version: the intervals become ushort, come from different items and are
        /// validated, and offsets plus p1 statistics are added. Labels come from the items' own
        /// Description or Name instead of resource texts.
        /// </summary>
        public CPCCfgCRP03Modelv2(GMDeviceID devID, DPItem[] dp) : base(devID, dp) {

            // The validator rejects 0, accepts 1 to 60 as they are, and above 60 accepts only
            // multiples of 60. For example, 45 gives "", 90 gives the multiple-of-60 message, 120
            // gives "" and 0 gives the greater-than-0 message. The largest value accepted is
            // 65520, which is 1092 × 60.
            this.FreqInt = new ConfigElement<ushort>(
                            base.GetDPByName("RdCpcBat"),
                            base.GetDPByName("RdCpcBat").Description,
                            (ushort)1,
                            new FuncValidator<ushort>(w => w == 0 ? "Parametr musi być większy od 0" : 
                                                           (w <= 60 || w % 60 == 0 ? "" : "Parametr musi być wielokrotnością liczby 60"))
                           );

            // Same rule as FreqInt; the default of 10 lies within the 1 to 60 band and is
            // therefore valid.
            this.FreqExt = new ConfigElement<ushort>(
                           base.GetDPByName("RdCpcExtPw"),
                           base.GetDPByName("RdCpcExtPw").Description,
                           (ushort)10, 
                           new FuncValidator<ushort>(w => w == 0 ? "Parametr musi być większy od 0" :
                                                           (w <= 60 || w % 60 == 0 ?  "" : "Parametr musi być wielokrotnością liczby 60"))
                           );

            // No default or validator is passed; the label is the item's Description.
            this.FastMeasTime = new ConfigElement<ushort>(
                                base.GetDPByName("FastMeasTime"),
                                base.GetDPByName("FastMeasTime").Description
                                );


            // Each offset is tied to its channel's format, and the item is looked up a second time
            // without a format only to read its Description.
            string p1offsetn = "p1offset";
            P1Offset = new ConfigElement<float>(
                        GetDPByName(p1offsetn, FormatP1),
                        GetDPByName(p1offsetn).Description
                       );


            string p2offsetn = "p2offset";
            P2Offset = new ConfigElement<float>(
                       GetDPByName(p2offsetn, FormatP2),
                       GetDPByName(p2offsetn).Description
                      );

            string p3offsetn = "p3offset";
            P3Offset = new ConfigElement<float>(
                       GetDPByName(p3offsetn, FormatP3),
                       GetDPByName(p3offsetn).Description
                      );

            string p4offsetn = "p4offset";
            P4Offset = new ConfigElement<float>(
                       GetDPByName(p4offsetn, FormatP4),
                       GetDPByName(p4offsetn).Description
                      );

            // The local string has the same name as the property, so "this." selects the property
            // on the left, while the bare p1avg inside the call is the local string. These five
            // items exist only for channel p1 and are labelled with the item's Name, not its
            // Description.
            string p1avg = "p1avg";
            this.p1avg = new ConfigElement<float>(
                          base.GetDPByName(p1avg, FormatP1),
                          base.GetDPByName("p1avg").Name
                      );

            string p1peakMin = "p1peakMin";
            this.p1peakMin = new ConfigElement<float>(
                          base.GetDPByName(p1peakMin, FormatP1),
                          base.GetDPByName("p1peakMin").Name
                      );

            string p1peakMax = "p1peakMax";
            this.p1peakMax = new ConfigElement<float>(
                          base.GetDPByName(p1peakMax, FormatP1),
                          base.GetDPByName("p1peakMax").Name
                      );

            string p1MinD = "p1MinD";
            this.p1MinD = new ConfigElement<float>(
                          base.GetDPByName(p1MinD, FormatP1),
                          base.GetDPByName("p1MinD").Name
                      );

            string p1MaxD = "p1MaxD";
            this.p1MaxD = new ConfigElement<float>(
                          base.GetDPByName(p1MaxD, FormatP1),
                          base.GetDPByName("p1MaxD").Name
                      );
        }

        #endregion
        #region properties
        /// <summary>
        /// ushort rather than byte as in v1, so values up to 65535 fit; the validators in the
        /// constructor narrow the accepted set.
        /// </summary>
        public ConfigElement<ushort> FreqInt { get; private set; }
        public ConfigElement<ushort> FreqExt { get; private set; }

        public ConfigElement<ushort> FastMeasTime { get; private set; }


        public ConfigElement<float> P1Offset { get; private set; }
        public ConfigElement<float> P2Offset { get; private set; }
        public ConfigElement<float> P3Offset { get; private set; }
        public ConfigElement<float> P4Offset { get; private set; }



        public ConfigElement<float> p1avg { get; private set; }
        public ConfigElement<float> p1peakMin { get; private set; }
        
        public ConfigElement<float> p1peakMax { get; private set; }

        public ConfigElement<float> p1MinD { get; private set; }
        public ConfigElement<float> p1MaxD { get; private set; }

        #endregion
    }
}
