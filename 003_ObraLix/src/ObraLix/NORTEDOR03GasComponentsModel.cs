/*
 * Binds a gas-computation device's configuration to data-point elements and keeps the editing view
 * consistent with the chosen algorithm. The constructor builds one ConfigElement per data point,
 * looked up by name, plus a 37-entry gas composition, and wires the change handlers. SetVals
 * pushes read or template values into the elements while Alg's handlers are detached. Changing Alg
 * forces Cfg2 to a fixed value and may pick a matching entry from GasTemplates. That entry's
 * setter calls SetVals in turn. The Show* properties drive visibility and are re-announced on Alg,
 * Cfg2 and SymCfg changes, while ItemsToRead, ItemsToWrite and GasElementsToSave build element
 * lists for reading, writing and saving.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using EvmeLix;
using System.Collections.Generic;
using System.ComponentModel;
using EvmeLix.GazModem;
using Properties = DORRENIX.Properties;

namespace ObraLix
{
    /// <summary>
    /// The model owns all its ConfigElements and builds them once, in the constructor, from the
    /// DPItem array passed to the base class.
    /// </summary>
    public class NORTEDOR03GasComponentsModel : ModelConfigBase
    {
        /// <summary>
        /// Backing field for SelectedGas; null means no template is selected, which is also what
        /// TryFindProperTemplate yields when nothing matches.
        /// </summary>
        private DPElementsTemplate m_SelectedGas;
        /// <summary>
        /// Backing field for GasTemplates; it may stay null, and TryFindProperTemplate then finds
        /// nothing.
        /// </summary>
        private DPElementsTemplate[] m_GasTemplates;

        public override ImgElement Image
        {
            get
            {
                return ImgElement.Gas;
            }
        }

        public override string Name
        {
            get
            {
                return Properties.Resources.gasCompTitle;
            }
        }

        /// <summary>
        /// InitDataFields runs after the base constructor, so GetDPByName can already see dp. The
        /// rawGasNames field initializer has also run by then, because C# runs field initializers
        /// before the base constructor call.
        /// </summary>
        public NORTEDOR03GasComponentsModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            InitDataFields();
        }

        /// <summary>
        /// True only for the Fixed algorithm when K1Sim differs from 1.0 at eight decimals. Both
        /// sides are formatted with "F8" under the same culture, so 1.000000004 gives "1.00000000"
        /// and counts as equal (false). A NaN K1Sim formats as "NaN" and counts as different
        /// (true).
        /// </summary>
        public bool CanShowLimitsK
        {
            get { return Alg.Value == GasAlg.Fixed && K1Sim.Value.ToString("F8") != 1.0.ToString("F8"); }
        }

        /// <summary>
        /// Creates every element with the default used before any device value is read: NaN for
        /// most measurements, fixed temperatures for Tb and T1, zero for the four K1 limit elements
        /// and named enum values for the configuration selectors.
        /// </summary>
        private void InitDataFields()
        {
            p1 = new ConfigElement<float>(GetDPByName("p1"), Properties.Resources.P1, float.NaN);
            t = new ConfigElement<float>(GetDPByName("t"), Properties.Resources.T, float.NaN);
            C =  new ConfigElement<double>(GetDPByName("C"), Properties.Resources.C, double.NaN);
            // Cc, RobCfg and mN2 use the data point's own Name as their label instead of a
            // resource string.
            Cc = new ConfigElement<double>(GetDPByName("Cc"), GetDPByName("Cc").Name, double.NaN);
            Z = new ConfigElement<double>(GetDPByName("Z"), Properties.Resources.Z, double.NaN);
            Zb = new ConfigElement<double>(GetDPByName("Zb"), Properties.Resources.Zb, double.NaN);
            // The K data point name depends on the device and its data-point version. The &&
            // short-circuits, so DPVersion is parsed only for NORTEDOR-03 types, and int.Parse
            // throws if that version is not an integer. Example: version "27" selects "K1", while
            // "26" keeps "K".
            string kDPName = "K";
            if (DeviceID.DeviceType.ToUpper().StartsWith("NORTEDOR-03") && int.Parse(DeviceID.DPVersion) >= 27)
                kDPName = "K1";
            K = new ConfigElement<double>(GetDPByName(kDPName), Properties.Resources.K1, double.NaN);
            pb = new ConfigElement<float>(GetDPByName("pb"), Properties.Resources.Pb, float.NaN);
            Tb = new ConfigElement<float>(GetDPByName("Tb"), Properties.Resources.Tb, 273.15f);
            T1 = new ConfigElement<float>(GetDPByName("T1"), Properties.Resources.T1, 298.15f);
            AlgStat = new ConfigElement<ushort>(GetDPByName("AlgStat"), Properties.Resources.StatusAlg, 0);
            WobbeIdx = new ConfigElement<float>(GetDPByName("W"), Properties.Resources.Wobbe, float.NaN);

            // Alg, Cfg2 and Cfg1 are the selectors that the visibility properties, the template
            // matching and the write lists all branch on.
            Alg = new ConfigElement<GasAlg>(GetDPByName("algorytm"), Properties.Resources.AlgWspŚciśl, GasAlg.SGERG88);
            Cfg2 = new ConfigElement<Cfg2>(GetDPByName("CFG2"), Properties.Resources.DaneAlgorytmu, ObraLix.Cfg2.GasComposition);
            Cfg1 = new ConfigElement<Cfg1>(GetDPByName("CFG1"), Properties.Resources.SkładnikiGazu, ObraLix.Cfg1.Mole);

            Hs = new ConfigElement<double>(GetDPByName("Hs"), Properties.Resources.Hs, double.NaN); //paramsy
            d = new ConfigElement<double>(GetDPByName("d"), Properties.Resources.D, double.NaN);
            xCO2 = new ConfigElement<float>(GetDPByName("mCO2"), Properties.Resources.MCO2, float.NaN);
            xH2 = new ConfigElement<float>(GetDPByName("mH2"), Properties.Resources.MH2, float.NaN);
            Rob = new ConfigElement<double>(GetDPByName("rob"), Properties.Resources.Rob, double.NaN);
            RobCfg = new ConfigElement<double>(GetDPByName("rob cfg"), GetDPByName("rob cfg").Name, double.NaN);
            mN2 = new ConfigElement<double>(GetDPByName("mN2 cfg"), GetDPByName("mN2 cfg").Name, double.NaN);
            HsCfg = new ConfigElement<double>(GetDPByName("Hs cfg"), Properties.Resources.HsCfg, double.NaN);
            dCfg = new ConfigElement<double>(GetDPByName("d cfg"), Properties.Resources.DCfg, double.NaN);
            xCO2Cfg = new ConfigElement<double>(GetDPByName("mCO2 cfg"), Properties.Resources.MCO2Cfg, double.NaN);
            xH2Cfg = new ConfigElement<double>(GetDPByName("mH2 cfg"), Properties.Resources.MH2Cfg, double.NaN);
            Rom = new ConfigElement<double>(GetDPByName("rom"), Properties.Resources.Rom, double.NaN);

            SymCfg = new ConfigElement<SymCfg>(GetDPByName("SymCfg"), Properties.Resources.KonfiguracjaWartościSymulowanych, ObraLix.SymCfg.NONE);
            // The K1 substitute name uses a lower version threshold than K: version "26" already
            // selects "K1zast", while "25" keeps "K1sym".
            string k1symDPName = "K1sym";
            if (DeviceID.DeviceType.ToUpper().StartsWith("NORTEDOR-03") && int.Parse(DeviceID.DPVersion) >= 26)
                k1symDPName = "K1zast";
            K1Sim = new ConfigElement<double>(GetDPByName(k1symDPName), Properties.Resources.K1Zastępcze, double.NaN);
            dlp1K1 = new ConfigElement<double>(GetDPByName("dlp1K1"), Properties.Resources.Dlp1K1, 0.0);
            glp1K1 = new ConfigElement<double>(GetDPByName("glp1K1"), Properties.Resources.Glp1K1, 0.0);
            dltK1 = new ConfigElement<double>(GetDPByName("dltK1"), Properties.Resources.DltK1, 0.0);
            gltK1 = new ConfigElement<double>(GetDPByName("gltK1"), Properties.Resources.GltK1, 0.0);

            // The 37 components are created in rawGasNames order, and each receives the same
            // shared array. The loop bound must stay equal to the length of rawGasNames, or
            // indexing fails or entries are skipped.
            GasComp[] gasComposition = new GasComp[37]; //skladowe gazu
            for (int i = 0; i < 37; i++)
                gasComposition[i] = new GasComp(GetDPByName(rawGasNames[i]), 0, gasComposition);

            // GasCompositionElement gets Alg and Cfg2 as well as the components, so it can react
            // to the selectors.
            GasComposition = new GasCompositionElement(gasComposition, Alg, Cfg2);
            // AddValidations also subscribes the Alg, Cfg2 and SymCfg handlers, so it must run
            // after those elements exist.
            AddValidations(gasComposition);

            // K1Sim changes must re-announce CanShowLimitsK, because that property reads
            // K1Sim.Value.
            K1Sim.PropertyChanged += K1Sim_PropertyChanged; ;
            // Each LimitsModel pairs two limit elements in the order given: dlp1K1 with glp1K1,
            // and dltK1 with gltK1.
            P1K1Limits = new LimitsModel(dlp1K1, glp1K1);
            TK1Limits = new LimitsModel(dltK1, gltK1);
        }

        public LimitsModel P1K1Limits { get; private set; }
        public LimitsModel TK1Limits { get; private set; }

        /// <summary>
        /// Reacts only to "Value" changes, so changes to other properties of K1Sim do not
        /// re-announce CanShowLimitsK.
        /// </summary>
        private void K1Sim_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged("CanShowLimitsK");
            }
        }

        /// <summary>
        /// The GasComp array is accepted as ConfigElement&lt;float&gt;[] through array covariance.
        /// Each component gets a validator that returns an error text for values below 0 or above
        /// 100 and an empty string otherwise. A NaN value fails both comparisons and so passes.
        /// </summary>
        private void AddValidations(ConfigElement<float>[] gasComposition)
        {
            for (int i = 0; i < 37; i++)
                gasComposition[i].ValidValue = new FuncValidator<float>(c =>
                {
                    string error = "";
                    if (error == "" && c < 0)
                        return Properties.Resources.WartośćNieMożeByćMniejszaOd0;
                    if (error == "" && c > 100)
                        return "Wartość nie może być większa niż 100";
                    return error;
                });

            // Alg gets two handlers: one re-announces the visibility properties and the other
            // applies the per-algorithm rules. SetVals detaches and reattaches both in this same
            // order.
            Alg.PropertyChanged += Test_PropertyChanged;
            Alg.PropertyChanged += Alg_PropertyChanged;
            Cfg2.PropertyChanged += Test_PropertyChanged;
            SymCfg.PropertyChanged += Test_PropertyChanged;
        }

       /// <summary>
       /// Applies the rules tied to each algorithm whenever Alg.Value changes. Cfg2 is assigned
       /// only when it differs, so a matching Cfg2 is left untouched. Where SelectedGas is
       /// reassigned, a found template is loaded through SetVals; a null result only clears the
       /// selection.
       /// </summary>
       private void Alg_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // AGA8_92DC works from the gas composition and then looks for a template matching
                // the current values.
                if (Alg.Value == GasAlg.AGA8_92DC)
                {
                    if (Cfg2.Value != ObraLix.Cfg2.GasComposition)
                        Cfg2.Value = ObraLix.Cfg2.GasComposition;

                    SelectedGas = TryFindProperTemplate();
                }
                else if(Alg.Value == GasAlg.Fixed)
                {
                    if(Cfg2.Value != ObraLix.Cfg2.Parametrs)
                        Cfg2.Value = ObraLix.Cfg2.Parametrs;

                    SelectedGas = TryFindProperTemplate();
                }
                else if (Alg.Value == GasAlg.AGA8G1)
                {
                    if (Cfg2.Value != ObraLix.Cfg2.Parametrs)
                        Cfg2.Value = ObraLix.Cfg2.Parametrs;

                    if (mN2.Value != 0)
                        mN2.Value = 0;
                }
                else if (Alg.Value == GasAlg.AGA8G2)
                {
                    if (Cfg2.Value != ObraLix.Cfg2.Parametrs)
                        Cfg2.Value = ObraLix.Cfg2.Parametrs;
                }
                else if (Alg.Value == GasAlg.AGANX19 || Alg.Value == GasAlg.GERG91)
                {
                    if (Cfg2.Value != ObraLix.Cfg2.Parametrs)
                        Cfg2.Value = ObraLix.Cfg2.Parametrs;

                    if (dCfg.Value != 0)
                        dCfg.Value = 0;

                }
                else if (Alg.Value == GasAlg.PropanButan)
                {
                    if (Cfg2.Value != ObraLix.Cfg2.GasComposition)
                        Cfg2.Value = ObraLix.Cfg2.GasComposition;
                }
                else if (Alg.Value == GasAlg.Azot)
                {
                    if (Cfg2.Value != ObraLix.Cfg2.GasComposition)
                        Cfg2.Value = ObraLix.Cfg2.GasComposition;

                    GasComposition.ZeroGasValues(true);
                    GasComposition.Azot.Value = 100;
                }
                else if (Alg.Value == GasAlg.Powietrze)
                {
                    if (Cfg2.Value != ObraLix.Cfg2.GasComposition)
                        Cfg2.Value = ObraLix.Cfg2.GasComposition;
                }
                else if (Alg.Value == GasAlg.DwutlenekWegla)
                {
                    if (Cfg2.Value != ObraLix.Cfg2.GasComposition)
                        Cfg2.Value = ObraLix.Cfg2.GasComposition;

                    GasComposition.ZeroGasValues(true);
                    GasComposition.DwutlenekWegla.Value = 100;
                }
                else
                {
                    SelectedGas = TryFindProperTemplate();
                }

                // CanShowLimitsK depends on Alg, and Test_PropertyChanged does not raise it, so it
                // is raised here.
                OnPropertyChanged("CanShowLimitsK");
            }
        }

        /// <summary>
        /// Loads values into the elements. Each FillElement call presumably looks up its own data
        /// point in readValues, and oldVal is passed through unchanged; SelectedGas passes false.
        /// The method is reentrant through the SelectedGas setter, which is why Alg's handlers are
        /// detached while Alg is filled.
        /// </summary>
        public void SetVals(IDPValue[] readValues, bool oldVal = true)
        {
            FillElement(p1, readValues, oldVal);
            FillElement(t, readValues, oldVal);
            FillElement(C, readValues, oldVal);
            FillElement(Cc, readValues, oldVal);
            FillElement(Z, readValues, oldVal);
            FillElement(Zb, readValues, oldVal);
            FillElement(K, readValues, oldVal);
            FillElement(pb, readValues, oldVal);
            FillElement(Tb, readValues, oldVal);
            FillElement(T1, readValues, oldVal);
            FillElement(WobbeIdx, readValues, oldVal);
            FillElement(AlgStat, readValues, oldVal);

            // Composition notifications are switched off while the components are reset and
            // refilled one by one, then switched back on once every component has been filled.
            GasComposition.Notifications = false;

            // The reset comes before filling, so components absent from readValues keep the reset
            // state instead of values from an earlier load.
            GasComposition.ZeroGasValues(false);

            // Filling Alg with its handlers attached would run Alg_PropertyChanged. That would
            // force Cfg2 and reassign SelectedGas, which calls SetVals again in the middle of this
            // load. The handlers are restored before Cfg2 is filled, so Cfg2 changes still reach
            // Test_PropertyChanged.
            Alg.PropertyChanged -= Test_PropertyChanged;
            Alg.PropertyChanged -= Alg_PropertyChanged;
            FillElement(Alg, readValues, oldVal);
            Alg.PropertyChanged += Test_PropertyChanged;
            Alg.PropertyChanged += Alg_PropertyChanged;
            FillElement(Cfg2, readValues, oldVal);
            FillElement(Cfg1, readValues, oldVal);

            foreach(var element in GasComposition.AllGasComponents)
            {
                FillElement(element, readValues, oldVal);
            }

            GasComposition.Notifications = true;

            // The Cfg elements are seeded from their measured counterparts first. The matching
            // "cfg" data point is looked up afterwards, so when both are present the "cfg" value
            // wins. Example: Hs = 40 and "Hs cfg" = 38 leave HsCfg at 38.
            IDPValue dpValElement = readValues.FirstOrDefault(w => w.DPParam.Name == "Hs");
            if (dpValElement != null)
            {
                // Initialized is set explicitly after InitValue on these Cfg elements.
                HsCfg.InitValue(dpValElement.Value, dpValElement.Status, oldVal);
                HsCfg.Initialized = true;
            }

            dpValElement = readValues.FirstOrDefault(w => w.DPParam.Name == "Hs cfg");
            if (dpValElement != null)
            {
                HsCfg.InitValue(dpValElement.Value, dpValElement.Status , oldVal);
                HsCfg.Initialized = true;
            }

            dpValElement = readValues.FirstOrDefault(w => w.DPParam.Name == "d");
            if (dpValElement != null)
            {
                dCfg.InitValue(dpValElement.Value, dpValElement.Status, oldVal);
                dCfg.Initialized = true;
            }

            dpValElement = readValues.FirstOrDefault(w => w.DPParam.Name == "d cfg");
            if (dpValElement != null)
            {
                dCfg.InitValue(dpValElement.Value, dpValElement.Status, oldVal);
                dCfg.Initialized = true;
            }

            dpValElement = readValues.FirstOrDefault(w => w.DPParam.Name == "mCO2");
            if (dpValElement != null)
            {
                xCO2Cfg.InitValue(Convert.ToDouble(dpValElement.Value), dpValElement.Status , oldVal);
                xCO2Cfg.Initialized = true;
            }

            dpValElement = readValues.FirstOrDefault(w => w.DPParam.Name == "mCO2 cfg");
            if (dpValElement != null)
            {
                xCO2Cfg.InitValue(Convert.ToDouble(dpValElement.Value), dpValElement.Status , oldVal);
                xCO2Cfg.Initialized = true;
            }

            dpValElement = readValues.FirstOrDefault(w => w.DPParam.Name == "mH2");
            if (dpValElement != null)
            {
                xH2Cfg.InitValue(Convert.ToDouble(dpValElement.Value), dpValElement.Status , oldVal);
                xH2Cfg.Initialized = true;
            }

            dpValElement = readValues.FirstOrDefault(w => w.DPParam.Name == "mH2 cfg" );
            if (dpValElement != null)
            {
                xH2Cfg.InitValue(Convert.ToDouble(dpValElement.Value), dpValElement.Status, oldVal);
                xH2Cfg.Initialized = true;
            }

            // mN2 and RobCfg have no measured counterpart here, so each is filled only from its
            // "cfg" data point.
            dpValElement = readValues.FirstOrDefault(w => w.DPParam.Name == "mN2 cfg");
            if (dpValElement != null)
            {
                mN2.InitValue(Convert.ToDouble(dpValElement.Value), dpValElement.Status , oldVal);
                mN2.Initialized = true;
            }

            dpValElement = readValues.FirstOrDefault(w => w.DPParam.Name == "rob cfg");
            if (dpValElement != null)
            {
                RobCfg.InitValue(Convert.ToDouble(dpValElement.Value), dpValElement.Status , oldVal);
                RobCfg.Initialized = true;
            }

            FillElement(Hs, readValues, oldVal);
            FillElement(d, readValues, oldVal);
            FillElement(Rob, readValues, oldVal);
            FillElement(Rom, readValues, oldVal);
            FillElement(dlp1K1, readValues, oldVal);
            FillElement(glp1K1, readValues, oldVal);
            FillElement(dltK1, readValues, oldVal);
            FillElement(gltK1, readValues, oldVal);

            // SymCfg and K1Sim are filled last. K1Sim's change handler re-announces
            // CanShowLimitsK, which also reads Alg, so Alg is already loaded by then.
            FillElement(SymCfg, readValues, oldVal);
            FillElement(K1Sim, readValues, oldVal);
        }

        /// <summary>
        /// The setter always raises PropertyChanged. It does not reselect SelectedGas against the
        /// new list.
        /// </summary>
        public DPElementsTemplate[] GasTemplates
        {
            get
            {
                return m_GasTemplates;
            }
            set
            {
                m_GasTemplates = value;
                OnPropertyChanged("GasTemplates");
            }
        }

        /// <summary>
        /// Assigning a different non-null template immediately loads its values through SetVals
        /// with oldVal false. Assigning null or the same instance loads nothing, but
        /// PropertyChanged("SelectedGas") is raised in every case.
        /// </summary>
        public DPElementsTemplate SelectedGas
        {
            get
            {
                return m_SelectedGas;
            }
            set
            {
                if (m_SelectedGas != value)
                {
                    m_SelectedGas = value;

                    if (m_SelectedGas != null)
                    {
                        SetVals(SelectedGas.DPValues2.ToArray(), false);
                    }
                }

                OnPropertyChanged("SelectedGas");

            }
        }

        /// <summary>
        /// True only when the absolute difference is strictly below maxPrecision. Example: 1.000004
        /// vs 1.0 matches, 1.00001 vs 1.0 does not. Any NaN operand gives false, because
        /// comparisons with NaN are false.
        /// </summary>
        private bool PrecisionCompare(double val1, double val2, double maxPrecision = 0.00001)
        {
            return Math.Abs(val1 - val2) < maxPrecision;
        }

        /// <summary>
        /// A template matches only if every one of its values equals the current state, so an empty
        /// array matches. Alg, RobCfg, mN2, Tb, Cfg1 and Cfg2 are matched by data-point index. Hs,
        /// d, mCO2 and mH2 are matched by name, but against HsCfg, dCfg, xCO2Cfg and xH2Cfg.
        /// Anything else must be a gas component with an equal value. A parameter that fits none of
        /// these rejects the template.
        /// </summary>
        private bool IsProperTemplate(DPVal[] dpParams)
        {
            bool propTemp = false;

            foreach (var dp in dpParams)
            {
                if (dp.DPParam.Index == Alg.DPParam.Index)
                {
                    if ((GasAlg)dp.Value != Alg.Value)
                    {
                        return false;
                    }

                    continue;
                }
                else if (dp.DPParam.Index == RobCfg.DPParam.Index)
                {
                    // The casts unbox dp.Value, so a boxed value of another numeric type throws
                    // InvalidCastException. TryFindProperTemplate catches it.
                    if (!PrecisionCompare((double)dp.Value, RobCfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (dp.DPParam.Index == mN2.DPParam.Index)
                {
                    if (!PrecisionCompare((double)dp.Value, mN2.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (dp.DPParam.Index == Tb.DPParam.Index)
                {
                    if (!PrecisionCompare((float)dp.Value, Tb.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (dp.DPParam.Index == Cfg1.DPParam.Index)
                {
                    if ((Cfg1)dp.Value != Cfg1.Value)
                    {
                        return false;
                    }

                    continue;
                }
                else if (dp.DPParam.Index == Cfg2.DPParam.Index)
                {
                    if ((Cfg2)dp.Value != Cfg2.Value)
                    {
                        return false;
                    }

                    continue;
                }
                else if (dp.DPParam.Name == Hs.DPParam.Name)
                {
                    if (!PrecisionCompare((double)dp.Value, HsCfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (dp.DPParam.Name == d.DPParam.Name)
                {
                    if (!PrecisionCompare((double)dp.Value, dCfg.Value))
                    {
                        return false;
                    }
                    continue;
                }
                else if (dp.DPParam.Name == xCO2.DPParam.Name)
                {
                    if (!PrecisionCompare((float)dp.Value, xCO2Cfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (dp.DPParam.Name == xH2.DPParam.Name)
                {
                    if (!PrecisionCompare((float)dp.Value, xH2Cfg.Value))
                    {
                        return false;
                    }
                    continue;
                }

                // propTemp becomes true only if some component has the same index and a value
                // within precision. A component with the same index but a different value exits
                // the inner loop with propTemp still false.
                foreach (var gasComponent in GasComposition.AllGasComponents)
                {
                    if (dp.DPParam.Index == gasComponent.DPParam.Index)
                    {
                        if (!PrecisionCompare((float)dp.Value, gasComponent.Value))
                        {
                            break;
                        }

                        propTemp = true;
                        break;
                    }
                }

                // propTemp is reset before moving on, so each template value must find its own
                // matching component.
                if (propTemp)
                {
                    propTemp = false;
                    continue;
                }
                else
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first template in GasTemplates order whose values all match. Null results
        /// from a null list, from no match, or from any exception thrown during matching, such as a
        /// failed cast.
        /// </summary>
        public DPElementsTemplate TryFindProperTemplate()
        {
            try
            {
                if (GasTemplates != null)
                {
                    foreach (DPElementsTemplate template in GasTemplates)
                    {
                        if (IsProperTemplate(template.DPValues2.ToArray()))
                        {
                            return template;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Re-announces every visibility property that depends on Alg or Cfg2. It is hooked to Alg,
        /// Cfg2 and SymCfg, though none of the properties it raises read SymCfg.
        /// </summary>
        private void Test_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("ShowGasParams");
            OnPropertyChanged("ShowCFG2");
            OnPropertyChanged("ShowGasComposition");
            OnPropertyChanged("ShowGasComp");
            OnPropertyChanged("ShowHs");
            OnPropertyChanged("ShowD");
            OnPropertyChanged("ShowmCO2");
            OnPropertyChanged("ShowH2");
            OnPropertyChanged("ShowmN2");
            OnPropertyChanged("ShowmRob");
            OnPropertyChanged("CanShowBiogas");
        }

        /// <summary>
        /// Biogas options are offered only for the Fixed algorithm.
        /// </summary>
        public bool CanShowBiogas { get { return Alg.Value == GasAlg.Fixed; } }

        /// <summary>
        /// ShowHs and ShowD use the same condition: parameters are shown and the algorithm is
        /// neither AGANX19 nor GERG91.
        /// </summary>
        public bool ShowHs
        {
            get
            {
                return ShowGasParams && (Alg.Value != GasAlg.AGANX19 && !(Alg.Value == GasAlg.GERG91));
            }
        }

        public bool ShowD
        {
            get
            {
                return ShowGasParams && (Alg.Value != GasAlg.AGANX19 && !(Alg.Value == GasAlg.GERG91));
            }
        }

        public bool ShowmCO2
        {
            get
            {
                return ShowGasParams && Alg.Value != GasAlg.Fixed;
            }
        }

        /// <summary>
        /// H2 is hidden for Fixed, AGANX19 and GERG91 even when parameters are shown.
        /// </summary>
        public bool ShowH2
        {
            get
            {
                return ShowGasParams && Alg.Value != GasAlg.Fixed && Alg.Value != GasAlg.AGANX19 && (Alg.Value != GasAlg.GERG91);
            }
        }

        /// <summary>
        /// mN2 is shown for GERG91, AGANX19 and AGA8G2, the same algorithms whose save lists
        /// (AgaNX19Elements, AgaG2Elements) include mN2.
        /// </summary>
        public bool ShowmN2
        {
            get
            {
                return ShowGasParams && ((Alg.Value == GasAlg.GERG91 || Alg.Value == GasAlg.AGANX19) || Alg.Value == GasAlg.AGA8G2);
            }
        }

        public bool ShowmRob
        {
            get
            {
                return ShowGasParams && (Alg.Value == GasAlg.AGANX19 || Alg.Value == GasAlg.GERG91);
            }
        }

        public bool ShowCFG2
        {
            get
            {
                // CFG2 is shown only for algorithms outside this list, SGERG88 among them.
                return Alg.Value != GasAlg.Fixed && Alg.Value != GasAlg.AGA8_92DC && Alg.Value != GasAlg.AGA8G1 && Alg.Value != GasAlg.AGA8G2 && Alg.Value != GasAlg.AGANX19 && Alg.Value != GasAlg.GERG91 && Alg.Value != GasAlg.PropanButan && Alg.Value != GasAlg.Azot && Alg.Value != GasAlg.Wodor && Alg.Value != GasAlg.Powietrze && Alg.Value != GasAlg.DwutlenekWegla;
            }
        }

        /// <summary>
        /// Most parameter visibility properties require this to be true, so switching Cfg2 away
        /// from Parametrs hides them all at once.
        /// </summary>
        public bool ShowGasParams
        {
            get { return (Cfg2.Value == ObraLix.Cfg2.Parametrs); }
        }

        /// <summary>
        /// The composition is hidden for the single-gas algorithms Azot, Wodor and DwutlenekWegla.
        /// </summary>
        public bool ShowGasComp
        {
            get { return Alg.Value != GasAlg.Azot && Alg.Value != GasAlg.Wodor && Alg.Value != GasAlg.DwutlenekWegla; }
        }

        /// <summary>
        /// Fixed hides the composition even when Cfg2 says GasComposition.
        /// </summary>
        public bool ShowGasComposition
        {
            get { return Alg.Value != GasAlg.Fixed && Cfg2.Value == ObraLix.Cfg2.GasComposition; }
        }

        #region ConfigElements

        /// <summary>
        /// Each element below is assigned once in InitDataFields, and the private setters keep the
        /// instances from being replaced elsewhere, which the event subscriptions rely on.
        /// </summary>
        public GasCompositionElement GasComposition { get; private set; }
        public ConfigElement<GasAlg> Alg { get; private set; }
        public ConfigElement<Cfg1> Cfg1 { get; private set; }
        public ConfigElement<Cfg2> Cfg2 { get; private set; }
        public ConfigElement<double> Hs { get; private set; }
        public ConfigElement<double> d { get; private set; }
        public ConfigElement<float> xCO2 { get; private set; }
        public ConfigElement<float> xH2 { get; private set; }
        public ConfigElement<double> Rob { get; private set; }
        public ConfigElement<double> RobCfg { get; private set; }
        public ConfigElement<double> HsCfg { get; private set; }
        public ConfigElement<double> dCfg { get; private set; }
        public ConfigElement<double> xCO2Cfg { get; private set; }
        public ConfigElement<double> xH2Cfg { get; private set; }
        public ConfigElement<double> mN2 { get; private set; }
        public ConfigElement<SymCfg> SymCfg { get; private set; }
        public ConfigElement<double> K1Sim { get; private set; }
        public ConfigElement<float> p1 { get; private set; }
        public ConfigElement<float> t { get; private set; }
        public ConfigElement<double> C { get; private set; }
        public ConfigElement<double> Cc { get; private set; }
        public ConfigElement<double> Z { get; private set; }
        public ConfigElement<double> Zb { get; private set; }
        public ConfigElement<double> K { get; private set; }
        public ConfigElement<double> Rom { get; private set; }
        public ConfigElement<float> pb  { get; private set; }
        public ConfigElement<float> Tb { get; private set; }
        public ConfigElement<float> T1 { get; private set; }
        public ConfigElement<ushort> AlgStat { get; private set; }
        public ConfigElement<float> WobbeIdx { get; private set; }
        public ConfigElement<double> glp1K1 { get; private set; }
        public ConfigElement<double> dlp1K1 { get; private set; }
        public ConfigElement<double> dltK1 { get; private set; }
        public ConfigElement<double> gltK1 { get; private set; }

        #endregion

        /// <summary>
        /// Builds the elements to keep for the current algorithm. Fixed yields an empty array.
        /// Every other algorithm yields Tb and Alg, followed by its own group, for example Cfg1
        /// plus the non-zero components for AGA8_92DC. Algorithms without a branch, such as Azot,
        /// keep only Tb and Alg. GERG91 reuses the AGANX19 group.
        /// </summary>
        public ConfigElementBase[] GasElementsToSave
        {
            get
            {
                List<ConfigElementBase> elements = new List<ConfigElementBase>();

                if (Alg.Value != GasAlg.Fixed)
                {
                    elements.Add(Tb);
                    elements.Add(Alg);

                    if (Alg.Value == GasAlg.AGA8_92DC)
                    {
                        elements.Add(Cfg1);
                        elements.AddRange(GasComposition.ActiveNonZeroGasComponents);
                    }
                    else if (Alg.Value == GasAlg.SGERG88)
                    {
                        elements.Add(Cfg2);
                        if (Cfg2.Value == ObraLix.Cfg2.Parametrs)
                        {
                            elements.AddRange(ParamElements);
                        }
                        else if (Cfg2.Value == ObraLix.Cfg2.GasComposition)
                        {
                            elements.Add(Cfg1);
                            elements.AddRange(GasComposition.ActiveNonZeroGasComponents);
                        }
                    }
                    else if (Alg.Value == GasAlg.Powietrze)
                    {
                        elements.Add(Cfg1);
                        elements.AddRange(GasComposition.ActiveNonZeroGasComponents);
                    }
                    else if (Alg.Value == GasAlg.PropanButan)
                    {
                        elements.Add(Cfg1);
                        elements.AddRange(GasComposition.ActiveNonZeroGasComponents);
                    }
                    else if (Alg.Value == GasAlg.AGA8G1)
                    {
                        elements.AddRange(AgaG1Elements);
                    }
                    else if (Alg.Value == GasAlg.AGA8G2)
                    {
                        elements.AddRange(AgaG2Elements);
                    }
                    else if (Alg.Value == GasAlg.AGANX19)
                    {
                        elements.AddRange(AgaNX19Elements);
                    }
                    else if (Alg.Value == GasAlg.GERG91)
                    {
                        elements.AddRange(AgaNX19Elements);
                    }
                }

                if (elements.Count > 0)
                    return elements.ToArray();
                else
                    return new ConfigElementBase[0];
            }
        }

        /// <summary>
        /// Returns the six configuration-side elements as a fresh array on each call.
        /// </summary>
        public ConfigElementBase[] ConfigElements
        {
            get
            {
                return new ConfigElementBase[]
                {
                    Cfg1, Cfg2,  HsCfg, dCfg, xCO2Cfg, xH2Cfg
                };
            }
        }

        /// <summary>
        /// The G1 group has no mN2; Alg_PropertyChanged zeroes mN2 when AGA8G1 is chosen.
        /// </summary>
        protected ConfigElementBase[] AgaG1Elements
        {
            get
            {
                return new ConfigElementBase[]
                {
                    HsCfg, dCfg, xCO2Cfg
                };
            }
        }

        protected ConfigElementBase[] AgaG2Elements
        {
            get
            {
                return new ConfigElementBase[]
                {
                    HsCfg, dCfg, xCO2Cfg, mN2
                };
            }
        }

        /// <summary>
        /// The group used for both AGANX19 and GERG91 has RobCfg instead of HsCfg and dCfg.
        /// </summary>
        protected ConfigElementBase[] AgaNX19Elements
        {
            get
            {
                return new ConfigElementBase[]
                {
                    RobCfg, xCO2Cfg, mN2
                };
            }
        }

        public ConfigElementBase[] ParamElements
        {
            get
            {
                return new ConfigElementBase[]
                {
                    HsCfg, dCfg, xCO2Cfg, xH2Cfg
                };
            }
        }

        /// <summary>
        /// Data-point names for the gas components. Index order defines the order of the
        /// composition array built in InitDataFields, and the array holds 37 entries to match that
        /// loop.
        /// </summary>
        public readonly string[] rawGasNames = new string[]{
                "CH4"   ,
                "C2H6"  ,
                "C3H8"  ,
                "n-C4H10"     ,
                "i-C4H10"     ,
                "n-C5H12"     ,
                "i-C5H12"     ,
                "neo-C5H12",
                "C6H14"  ,
                "C7H16"  ,
                "C8H18"  ,
                "C9H20"  ,
                "C10H22",
                "C2H4"       ,
                "C3H6"       ,
                "i-C4H8"    ,
                "cisC4H8"   ,
                "C4H8"      ,

                "1-2C4H6",
                "1-3C4H6",
                "1-C5H10"   ,
                "C5H10",

                "C6H6",
                "C7H8"  ,
                "CH3OH",
                "H2",

                "H2O",

                "H2S",
                "CO",

                "He"  ,
                "Ne"  ,
                "Ar"  ,

                "N2"  ,
                "O2"  ,
                "CO2",
                "SO2",
                "AIR"
            };

        public void Dispose()
        {
        }

        /// <summary>
        /// Reads 33 named elements followed by every component from
        /// GasComposition.AllGasComponents. A new element must be added here, or it is never
        /// refreshed from the device.
        /// </summary>
        public override ConfigElementBase[] ItemsToRead
        {
            get
            {
                List<ConfigElementBase> elements = new List<ConfigElementBase>();

                elements.Add(p1);
                elements.Add(t); 
                elements.Add(C);
                elements.Add(Cc);
                elements.Add(Z);
                elements.Add(Zb);
                elements.Add(K);
                elements.Add(pb);
                elements.Add(Tb);
                elements.Add(WobbeIdx);
                elements.Add(Alg);
                elements.Add(Cfg1);
                elements.Add(Cfg2);
                elements.Add(Hs);
                elements.Add(d);
                elements.Add(xCO2);
                elements.Add(xH2);
                elements.Add(Rob);
                elements.Add(RobCfg);
                elements.Add(mN2);
                elements.Add(HsCfg);
                elements.Add(dCfg);
                elements.Add(xCO2Cfg);
                elements.Add(xH2Cfg);
                elements.Add(SymCfg);
                elements.Add(K1Sim);
                elements.Add(T1);
                elements.Add(Rom);
                elements.Add(AlgStat);
                elements.Add(dlp1K1);
                elements.Add(glp1K1);
                elements.Add(dltK1);
                elements.Add(gltK1);

                foreach(var item in GasComposition.AllGasComponents)
                    elements.Add(item);

                return elements.ToArray();
            }
        }

        /// <summary>
        /// The always-written elements are Tb, T1, Alg, K1Sim, SymCfg, the four K1 limits, RobCfg,
        /// mN2 and Cfg2. ParamElements are inserted after K1Sim only when Cfg2 is Parametrs.
        /// Composition components are added only under the conditions checked below.
        /// </summary>
        public override ConfigElementBase[] ItemsToWrite
        {
            get
            { 
                List<ConfigElementBase> elements = new List<ConfigElementBase>();

                elements.Add(Tb);
                elements.Add(T1);

                elements.Add(Alg);
                elements.Add(K1Sim);

                if(Cfg2.Value == ObraLix.Cfg2.Parametrs)
                {
                    foreach (var item in ParamElements)
                        elements.Add(item);
                }

                elements.Add(SymCfg);
                elements.Add(dlp1K1);
                elements.Add(glp1K1);
                elements.Add(dltK1);
                elements.Add(gltK1);
                elements.Add(RobCfg);
                elements.Add(mN2);
                elements.Add(Cfg2);

                // Cfg1 is sent whenever the composition can be sent, but the components only when
                // at least one valid component has changed. Components are then sent all together,
                // limited to those that can be sent and are above zero.
                if (Cfg2.Value == ObraLix.Cfg2.GasComposition && GasComposition.CanSend)
                {
                    elements.Add(Cfg1);

                    bool anyChanged = false;

                    foreach (var item in GasComposition.ActiveNonZeroGasComponents)
                    {
                        if (item.IsValid && item.HasChanged)
                        {
                            anyChanged = true;
                            break;
                        }
                    }

                    if(anyChanged)
                    {
                        foreach (var item in GasComposition.ActiveNonZeroGasComponents)
                        {
                            if (item.CanSend && item.Value > 0)
                            {
                                elements.Add(item);
                            }
                        }
                    }
                }

                // For Fixed, a changed composition adds the sendable non-zero components
                // regardless of Cfg2.
                if (Alg.Value == GasAlg.Fixed && GasComposition.HasChanged)
                {
                    foreach (var item in GasComposition.ActiveNonZeroGasComponents)
                    {
                        if (item.CanSend && item.Value > 0)
                        {
                            elements.Add(item);
                        }
                    }
                }

                return elements.ToArray();
            }
        }

    }
}
