/*
 * Keeps a device's gas-component settings as ConfigElement wrappers built from named DP items. It
 * switches preset compositions and parameter sets when the algorithm (Alg) or Cfg2 changes, and
 * decides which elements are read, written and saved. Values enter through SetVals, either from a
 * device read or from a template chosen in SelectedGas. A change to Alg or Cfg2 triggers
 * Test_PropertyChanged, which refilters the templates and raises the visibility flags;
 * Alg_PropertyChanged then restores a per-algorithm snapshot or applies defaults. The shared state
 * is the lastAlg/lastCfg filter cache, the toFillBeforeSend snapshots and the waitForReset and
 * algIsSet flags. Filtering does nothing until SetGasTemplates has supplied the full template
 * list.
 */
namespace ObraLix
{
    using EvmeLix;
    using EvmeLix.GazModem;
    using DORRENIX.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Owns every element it exposes, creating each one once in InitDataFields, and the visibility
    /// properties below are computed from Alg and Cfg2 on each read.
    /// </summary>
    public class NORTEDOR03GasComponentsModel1045 : ModelConfigBase
    {
        /// <summary>
        /// Backing field for SelectedGas; assigning through the property, not this field, is what
        /// pushes a template's values into the elements.
        /// </summary>
        private DPElementsTemplate m_SelectedGas;
        /// <summary>
        /// Backing field for GasTemplates, holding the filtered subset of orginalGasTemplates
        /// currently offered for selection.
        /// </summary>
        private DPElementsTemplate[] m_GasTemplates;
        /// <summary>
        /// Maps each algorithm to the Cfg2 flag it accepts, read with a bitwise AND in
        /// Test_PropertyChanged; GasAlg.Wodor is not among the keys, and a lookup of an absent key
        /// throws inside the try there.
        /// </summary>
        private Dictionary<GasAlg, Cfg2> algPossibilites;
        /// <summary>
        /// Together with lastCfg, remembers the last pair FilterGasTemplates actually filtered for;
        /// both null means the next call must filter, which is how SetGasTemplates forces a
        /// refresh.
        /// </summary>
        private GasAlg? lastAlg;
        private Cfg2? lastCfg;
        /// <summary>
        /// True only while Cfg2_PropertyChanged re-enters Alg_PropertyChanged, and passed to
        /// AlgSettings.Restore so a snapshot restore can tell that case from a direct Alg change.
        /// </summary>
        private bool algIsSet;
        /// <summary>
        /// Unfiltered list supplied by SetGasTemplates; while it is null, FilterGasTemplates
        /// returns at once and GasTemplates keeps whatever it held.
        /// </summary>
        private DPElementsTemplate[] orginalGasTemplates;
        /// <summary>
        /// Set by ResetGasTemplates(true) so the rebuild of toFillBeforeSend is postponed until the
        /// next Alg value change, where it runs before the snapshot lookup.
        /// </summary>
        private bool waitForReset;
        public override ImgElement Image => ImgElement.Gas;

        public override string Name => Resources.gasCompTitle;

        public kP1Limits kP1Lm { get; private set; }

        public kTLimits kTLm { get; private set; }

        /// <summary>
        /// Exactly 37 DP names whose positions fix the order of the gas component array;
        /// InitDataFields and AddValidations loop to a hard-coded 37, so this array must keep that
        /// length.
        /// </summary>
        public readonly string[] rawGasNames = new string[]
                                              {
                                                  "CH4", "C2H6", "C3H8", "n-C4H10", "i-C4H10", "n-C5H12", "i-C5H12", "neo-C5H12", "C6H14", "C7H16", "C8H18", "C9H20", "C10H22", "C2H4", "C3H6", "i-C4H8", "cisC4H8", "C4H8", "1-2C4H6", "1-3C4H6", "1-C5H10", "C5H10", "C6H6", "C7H8", "CH3OH", "H2", "H2O", "H2S", "CO", "He", "Ne", "Ar", "N2", "O2", "CO2", "SO2", "AIR"
                                              };

        /// <summary>
        /// Snapshots of settings keyed by algorithm; when Alg returns to a key, Alg_PropertyChanged
        /// restores the snapshot instead of reapplying defaults. PropanButan and Powietrze add
        /// their entry after writing their preset, and ResetGasTemplates replaces the whole
        /// dictionary with a single entry.
        /// </summary>
        private Dictionary<GasAlg, AlgSettings> toFillBeforeSend = new Dictionary<GasAlg, AlgSettings>();
        /// <summary>
        /// Reused event args named "Value", so that Cfg2_PropertyChanged can call
        /// Alg_PropertyChanged directly and still pass its PropertyName check.
        /// </summary>
        private PropertyChangedEventArgs tmpArgs = new PropertyChangedEventArgs("Value");

        /// <summary>
        /// Stores the limits, builds and wires all elements through InitDataFields, and only then
        /// fills algPossibilites, so handlers attached during InitDataFields can run before the
        /// dictionary has entries.
        /// </summary>
        public NORTEDOR03GasComponentsModel1045(GMDeviceID devID, DPItem[] dp, kP1Limits kp1Limits, kTLimits kTLimits)
            : base(devID, dp)
        {
            this.kP1Lm = kp1Limits;
            this.kTLm = kTLimits;
            InitDataFields();
            this.algPossibilites = new Dictionary<GasAlg, Cfg2>();
            // SGERG88, AGANX19, GERG91, Azot, Powietrze and DwutlenekWegla map to GasComposition;
            // AGA8_92DC, Fixed, PropanButan, AGA8G1 and AGA8G2 map to Parametrs.
            this.algPossibilites.Add(GasAlg.SGERG88, ObraLix.Cfg2.GasComposition);
            this.algPossibilites.Add(GasAlg.AGA8_92DC, ObraLix.Cfg2.Parametrs);
            this.algPossibilites.Add(GasAlg.Fixed, ObraLix.Cfg2.Parametrs);
            this.algPossibilites.Add(GasAlg.PropanButan, ObraLix.Cfg2.Parametrs);
            this.algPossibilites.Add(GasAlg.AGA8G1, ObraLix.Cfg2.Parametrs);
            this.algPossibilites.Add(GasAlg.AGA8G2, ObraLix.Cfg2.Parametrs);
            this.algPossibilites.Add(GasAlg.AGANX19, ObraLix.Cfg2.GasComposition);
            this.algPossibilites.Add(GasAlg.GERG91, ObraLix.Cfg2.GasComposition);
            this.algPossibilites.Add(GasAlg.Azot, ObraLix.Cfg2.GasComposition);
            this.algPossibilites.Add(GasAlg.Powietrze, ObraLix.Cfg2.GasComposition);
            this.algPossibilites.Add(GasAlg.DwutlenekWegla, ObraLix.Cfg2.GasComposition);
        }

        public bool CanShowT1
        {
            get
            {
                // False for Azot, DwutlenekWegla, Powietrze and Wodor; Test_PropertyChanged raises
                // the CanShowT1 notification on every Alg or Cfg2 value change so bindings re-read
                // it.
                return this.Alg.Value != GasAlg.Azot && this.Alg.Value != GasAlg.DwutlenekWegla && this.Alg.Value != GasAlg.Powietrze && this.Alg.Value != GasAlg.Wodor;
            }
        }

        public bool CanShowLimitsK
        {
            get
            {
                // Compares K1Sim and 1.0 as strings rounded to eight decimals with the same
                // culture, so 1.000000001 formats as "1.00000000" and counts as one (result
                // false), while NaN formats differently and gives true when Alg is Fixed.
                return this.Alg.Value == GasAlg.Fixed && this.K1Sim.Value.ToString("F8") != 1.0.ToString("F8");
            }
        }

        /// <summary>
        /// Creates each element from the DP item found by name. Cc, RobCfg and mN2 take their label
        /// from the DP item's own Name, so GetDPByName must return a non-null item for those names
        /// or construction fails with a NullReferenceException.
        /// </summary>
        private void InitDataFields()
        {
            this.p1 = new ConfigElement<float>(GetDPByName("p1"), Resources.P1, float.NaN, null, null);
            this.t = new ConfigElement<float>(GetDPByName("t"), Resources.T, float.NaN, null, null);
            this.C = new ConfigElement<double>(GetDPByName("C"), Resources.C, double.NaN, null, null);
            this.Cc = new ConfigElement<double>(GetDPByName("Cc"), GetDPByName("Cc").Name, double.NaN, null, null);
            this.Z = new ConfigElement<double>(GetDPByName("Z"), Resources.Z, double.NaN, null, null);
            this.Zb = new ConfigElement<double>(GetDPByName("Zb"), Resources.Zb, double.NaN, null, null);
            string k = "K";
            // NORTEDOR-03 devices with DP version 27 or higher expose the coefficient as "K1" instead
            // of "K". int.Parse throws if DPVersion is not numeric.
            if (DeviceID.DeviceType.ToUpper().StartsWith("NORTEDOR-03") && (int.Parse(DeviceID.DPVersion) >= 27))
            {
                k = "K1";
            }
            this.K = new ConfigElement<double>(GetDPByName(k), Resources.K1, double.NaN, null, null);
            this.pb = new ConfigElement<float>(GetDPByName("pb"), Resources.Pb, float.NaN, null, null);
            // Tb and T1 start from fixed numeric defaults, unlike most elements here, which start
            // from NaN until a value is read.
            this.Tb = new ConfigElement<float>(GetDPByName("Tb"), Resources.Tb, 273.15f, null, null);
            this.T1 = new ConfigElement<float>(GetDPByName("T1"), Resources.T1, 298.15f, null, null);
            this.AlgStat = new ConfigElement<ushort>(GetDPByName("AlgStat"), Resources.StatusAlg, 0, null, null);
            this.WobbeIdx = new ConfigElement<float>(GetDPByName("W"), Resources.Wobbe, float.NaN, null, null);
            // The defaults Alg = SGERG88, Cfg2 = GasComposition and Cfg1 = Mole describe a
            // composition-entry state until values arrive through SetVals.
            this.Alg = new ConfigElement<GasAlg>(GetDPByName("algorytm"), Resources.AlgWspŚciśl, GasAlg.SGERG88, null, null);
            this.Cfg2 = new ConfigElement<Cfg2>(this.GetDPByName("CFG2"), Resources.DaneAlgorytmu, ObraLix.Cfg2.GasComposition, null, null);
            this.Cfg1 = new ConfigElement<Cfg1>(this.GetDPByName("CFG1"), Resources.SkładnikiGazu, ObraLix.Cfg1.Mole, null, null);
            this.Hs = new ConfigElement<double>(GetDPByName("Hs"), Resources.Hs, double.NaN, null, null);
            this.d = new ConfigElement<double>(GetDPByName("d"), Resources.D, double.NaN, null, null);
            // xCO2 and xH2 are bound to the DP names "mCO2" and "mH2"; SetVals and
            // IsProperTemplate match by those DP names, not by the property names.
            this.xCO2 = new ConfigElement<float>(GetDPByName("mCO2"), Resources.MCO2, float.NaN, null, null);
            this.xH2 = new ConfigElement<float>(GetDPByName("mH2"), Resources.MH2, float.NaN, null, null);
            this.Rob = new ConfigElement<double>(GetDPByName("rob"), Resources.Rob, double.NaN, null, null);
            this.RobCfg = new ConfigElement<double>(GetDPByName("rob cfg"), GetDPByName("rob cfg").Name, double.NaN, null, null);
            this.mN2 = new ConfigElement<double>(GetDPByName("mN2 cfg"), GetDPByName("mN2 cfg").Name, double.NaN, null, null);
            this.HsCfg = new ConfigElement<double>(GetDPByName("Hs cfg"), Resources.HsCfg, double.NaN, null, null);
            this.dCfg = new ConfigElement<double>(GetDPByName("d cfg"), Resources.DCfg, double.NaN, null, null);
            this.xCO2Cfg = new ConfigElement<double>(GetDPByName("mCO2 cfg"), Resources.MCO2Cfg, double.NaN, null, null);
            this.xH2Cfg = new ConfigElement<double>(GetDPByName("mH2 cfg"), Resources.MH2Cfg, double.NaN, null, null);
            this.Rom = new ConfigElement<double>(GetDPByName("rom"), Resources.Rom, double.NaN, null, null);
            // The K1Sim DP name changes at DP version 26, one version earlier than the switch for
            // K above; int.Parse throws here as well if DPVersion is not numeric.
            string k1Name = "K1sym";
            if (DeviceID.DeviceType.ToUpper().StartsWith("NORTEDOR-03") && (int.Parse(DeviceID.DPVersion) >= 26))
            {
                k1Name = "K1zast";
            }
            this.K1Sim = new ConfigElement<double>(GetDPByName(k1Name), Resources.K1Zastępcze, double.NaN, null, null);

            // C6PlusRatio stays null when the DP item is missing or when creating it throws;
            // GasCompositionElement receives that null, and ItemsToRead and ItemsToWrite test for
            // it before adding the element.
            try
            {
                DPItem c6PlusRatioParam = this.GetDPByName("C6+ ratio");
                if (c6PlusRatioParam != null)
                {
                    this.C6PlusRatio = new ConfigElement<ObraLix.C6PlusRatio>(c6PlusRatioParam, "C6+ -> C6/C7/C8", ObraLix.C6PlusRatio.C6_48_35_17, null, null);
                    this.C6PlusRatio.Unit = "%";
                }
            }
            catch (Exception)
            {
            }

            // Each of the 37 components starts at 0 and receives the shared gasComp array itself
            // as a constructor argument, so the array must be allocated before the loop fills it.
            GasComp[] gasComp = new GasComp[37];

            for (int i = 0; i < 37; i++)
            {
                gasComp[i] = new GasComp(this.GetDPByName(this.rawGasNames[i]), 0f, gasComp, null);
            }

            // The composition element is handed the same Alg, Cfg2 and C6PlusRatio instances this
            // model uses, so both see the same values.
            this.GasComposition = new GasCompositionElement(gasComp, this.Alg, Cfg2, this.C6PlusRatio);
            // AddValidations also subscribes the Alg and Cfg2 handlers, so it has to run after
            // those elements exist.
            this.AddValidations(gasComp);
            // Keeps CanShowLimitsK current whenever K1Sim's value changes, including when SetVals
            // fills K1Sim last.
            this.K1Sim.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "Value")
                {
                    this.OnPropertyChanged("CanShowLimitsK");
                }
            };
        }

        /// <summary>
        /// Installs the same range rule on all 37 components and attaches the change handlers. For
        /// each component the validator returns an empty string when the value is inside the
        /// allowed range and a message otherwise.
        /// </summary>
        private void AddValidations(ConfigElement<float>[] gasComposition)
        {
            for (var index = 0; index < 37; index++)
            {
                // Tracing the validator: -0.1 returns the "less than 0" resource, 100.5 returns
                // the "greater than 100" text, and 0 or 100 return "". NaN fails both comparisons,
                // so it also returns "".
                gasComposition[index].ValidValue = new FuncValidator<float>((c) =>
                {
                    string error = "";

                    if ((error == "") &&
                        (c < 0.0))
                    {
                        return Resources.WartośćNieMożeByćMniejszaOd0;
                    }

                    if ((error == "") &&
                        (c > 100.0))
                    {
                        return "Wartość nie może być większa niż 100";
                    }

                    return error;
                });
            }

            // Multicast handlers run in subscription order, so on an Alg change
            // Test_PropertyChanged filters first and records lastAlg/lastCfg. The
            // FilterGasTemplates calls inside Alg_PropertyChanged then return early unless Cfg2
            // changed in between.
            this.Alg.PropertyChanged += this.Test_PropertyChanged;
            this.Alg.PropertyChanged += this.Alg_PropertyChanged;
            this.Cfg2.PropertyChanged += this.Test_PropertyChanged;
        }

        /// <summary>
        /// Narrows orginalGasTemplates to the templates that suit the algorithm, then selects the
        /// first template matching the current values, or none. Example: for AGA8G1,
        /// ShowGasComposition is false, so only templates whose CFG2 entry equals Parametrs remain;
        /// for SGERG88 with Cfg2 = GasComposition, only those with CFG2 equal to GasComposition
        /// remain.
        /// </summary>
        private void FilterGasTemplates(GasAlg alg, Cfg2 cfg)
        {
            if (this.orginalGasTemplates == null)
            {
                return;
            }

            // Skips repeated work for the same algorithm and Cfg2 pair; clearing lastAlg and
            // lastCfg to null, as SetGasTemplates does, defeats this check.
            if ((lastAlg != null) && (lastCfg != null) && (lastAlg == alg) && (lastCfg == cfg))
            {
                return;
            }

            // The pair is recorded before filtering, so a re-entrant call caused by the
            // SelectedGas assignment below sees the same pair and returns.
            lastAlg = alg;
            lastCfg = cfg;

            if (this.orginalGasTemplates != null)
            {
                // Fixed, PropanButan, Azot, Powietrze, DwutlenekWegla and Wodor get an empty list,
                // which makes ShowGasSelection false and leaves TryFindProperTemplate nothing to
                // match.
                switch (alg)
                {
                    case GasAlg.Fixed:
                        GasTemplates = new DPElementsTemplate[0];
                        break;

                    case GasAlg.PropanButan:
                        GasTemplates = new DPElementsTemplate[0];
                        break;

                    case GasAlg.Azot:
                        GasTemplates = new DPElementsTemplate[0];
                        break;

                    case GasAlg.Powietrze:
                        GasTemplates = new DPElementsTemplate[0];
                        break;

                    case GasAlg.DwutlenekWegla:
                        GasTemplates = new DPElementsTemplate[0];
                        break;

                    case GasAlg.Wodor:
                        GasTemplates = new DPElementsTemplate[0];
                        break;

                    default:
                        if (this.ShowGasComposition)
                        {
                            // Both sides go through Convert.ToInt32, so the comparison works
                            // whether the template stores CFG2 as a boxed enum or as a plain
                            // integer.
                            GasTemplates = this.orginalGasTemplates.Where(w => w.DPValues2.Any(z => (z.DPParam.Name == Cfg2.DPParam.DPParam.Name) && Convert.ToInt32(z.Value) == Convert.ToInt32(ObraLix.Cfg2.GasComposition))).ToArray();
                        }
                        else
                        {
                            GasTemplates = this.orginalGasTemplates.Where(w => w.DPValues2.Any(z => (z.DPParam.Name == Cfg2.DPParam.DPParam.Name) && Convert.ToInt32(z.Value) == Convert.ToInt32(ObraLix.Cfg2.Parametrs))).ToArray();
                        }

                        break;
                }

                // A non-null match is assigned through the setter, which calls SetVals with the
                // template's values; a null result only clears the selection and leaves the
                // element values as they are.
                this.SelectedGas = this.TryFindProperTemplate();
            }
        }

        /// <summary>
        /// Reacts to a new Alg value by restoring a saved snapshot, or by picking a default
        /// template or preset composition, and then refilters and refreshes CanShowLimitsK. Several
        /// branches apply defaults only when no snapshot exists for the new value.
        /// </summary>
        private void Alg_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // Detaching first prevents duplicate subscriptions, because removing a handler
                // that is not attached has no effect, and it leaves the Cfg2 reaction attached
                // only while Alg is SGERG88, the one branch that re-adds it.
                Cfg2.PropertyChanged -= this.Cfg2_PropertyChanged;
                // A deferred reset builds a fresh dictionary keyed by the Alg value that is
                // already set, so the lookup below then finds an entry and restores it instead of
                // applying defaults.
                if (this.waitForReset)
                {
                    this.waitForReset = false;
                    this.ResetGasTemplates();
                }

                // When a snapshot exists for the new value, Restore runs, and every branch guarded
                // by !fromDictonary keeps its hands off the template choice and the preset values.
                bool fromDictonary = this.toFillBeforeSend.ContainsKey(Alg.Value);
                if (fromDictonary)
                {
                    this.toFillBeforeSend[Alg.Value].Restore(this.algIsSet);
                }

                // GasTemplates here is the list Test_PropertyChanged has just filtered for
                // SGERG88; the template named "E (GZ-50)" is preferred, otherwise the first one is
                // used.
                if (Alg.Value == GasAlg.SGERG88)
                {
                    if (!fromDictonary)
                    {
                        if ((this.GasTemplates != null) && (this.GasTemplates.Length > 0))
                        {
                            var g2 = this.GasTemplates.FirstOrDefault(w => w.Name == "E (GZ-50)");
                            if (g2 == null)
                            {
                                g2 = this.GasTemplates[0];
                            }

                            SelectedGas = g2;
                        }

                        // With Cfg2 set to Parametrs, the first filtered template replaces the one
                        // chosen above.
                        if ((this.Cfg2.Value == ObraLix.Cfg2.Parametrs) && (this.GasTemplates != null) && (this.GasTemplates.Length > 0))
                        {
                            SelectedGas = this.GasTemplates[0];
                        }
                    }

                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                    // Re-attached so that a Cfg2 HasChanged event re-runs this handler while Alg
                    // stays SGERG88.
                    Cfg2.PropertyChanged += this.Cfg2_PropertyChanged;
                }
                else if (Alg.Value == GasAlg.AGA8_92DC)
                {
                    // Without a snapshot, AGA8_92DC prefers the "E (GZ-50)" template and falls
                    // back to the first one; the branches for Fixed, AGA8G1, AGA8G2, AGANX19 and
                    // GERG91 prefer "ISO_1 param Tb=0°C T1=25°C" instead.
                    var cf = this.Cfg2.Value;
                    if (!fromDictonary)
                    {
                        if ((this.GasTemplates != null) && (this.GasTemplates.Length > 0))
                        {
                            var g2 = this.GasTemplates.FirstOrDefault(w => w.Name == "E (GZ-50)");
                            if (g2 == null)
                            {
                                g2 = this.GasTemplates[0];
                            }

                            SelectedGas = g2;
                        }
                    }

                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }
                else if (Alg.Value == GasAlg.Fixed)
                {
                    var cf = this.Cfg2.Value;
                    if (!fromDictonary)
                    {

                        if ((this.GasTemplates != null) && (this.GasTemplates.Length > 0))
                        {
                            var g2 = this.GasTemplates.FirstOrDefault(w => w.Name == "ISO_1 param Tb=0°C T1=25°C");
                            if (g2 == null)
                            {
                                g2 = this.GasTemplates[0];
                            }

                            SelectedGas = g2;
                        }
                    }

                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }
                else if (Alg.Value == GasAlg.AGA8G1)
                {
                    var cf = this.Cfg2.Value;
                    if (!fromDictonary)
                    {
                        if ((this.GasTemplates != null) && (this.GasTemplates.Length > 0))
                        {
                            var g2 = this.GasTemplates.FirstOrDefault(w => w.Name == "ISO_1 param Tb=0°C T1=25°C");
                            if (g2 == null)
                            {
                                g2 = this.GasTemplates[0];
                            }

                            SelectedGas = g2;
                        }
                    }

                    // AGA8G1 writes mN2 only when it is not already 0.0, so the element is
                    // assigned only when the value actually differs.
                    if (this.mN2.Value != 0.0)
                    {
                        this.mN2.Value = 0.0;
                    }

                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }
                else if (Alg.Value == GasAlg.AGA8G2)
                {
                    var cf = this.Cfg2.Value;
                    if (!fromDictonary)
                    {
                        if ((this.GasTemplates != null) && (this.GasTemplates.Length > 0))
                        {
                            var g2 = this.GasTemplates.FirstOrDefault(w => w.Name == "ISO_1 param Tb=0°C T1=25°C");
                            if (g2 == null)
                            {
                                g2 = this.GasTemplates[0];
                            }

                            SelectedGas = g2;
                        }
                    }

                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }
                else if (Alg.Value == GasAlg.AGANX19 ||
                    Alg.Value == GasAlg.GERG91)
                {
                    var cf = this.Cfg2.Value;
                    if (!fromDictonary)
                    {
                        if ((this.GasTemplates != null) && (this.GasTemplates.Length > 0))
                        {
                            var g2 = this.GasTemplates.FirstOrDefault(w => w.Name == "ISO_1 param Tb=0°C T1=25°C");
                            if (g2 == null)
                            {
                                g2 = this.GasTemplates[0];
                            }

                            SelectedGas = g2;
                        }
                    }

                    // AGANX19 and GERG91 clear dCfg when it is not already zero, which matches
                    // ShowD being false for these algorithms.
                    if (this.dCfg.Value != 0.0)
                    {
                        this.dCfg.Value = 0.0;
                    }

                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }
                else if (Alg.Value == GasAlg.PropanButan)
                {
                    var cf = this.Cfg2.Value;
                    if (!fromDictonary)
                    {
                        // The PropanButan preset is 4 + 49 + 46 + 1 = 100 and is written only when
                        // no snapshot exists.
                        this.GasComposition.ZeroGasValues();
                        this.GasComposition.Etan.Value = 4.0F;
                        this.GasComposition.Propan.Value = 49.0F;
                        this.GasComposition.NButan.Value = 46.0F;
                        this.GasComposition.IButan.Value = 1.0F;
                        // Stores the preset as a snapshot, so a later return to PropanButan
                        // restores the stored settings instead of writing the preset again.
                        this.toFillBeforeSend[Alg.Value] = new AlgSettings(this);
                    }

                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }
                else if (Alg.Value == GasAlg.Azot) // Azot
                {
                    // Azot, DwutlenekWegla and Wodor rewrite their single-component 100
                    // composition on every change, whether or not a snapshot exists, and do not
                    // store a snapshot.
                    var cf = this.Cfg2.Value;
                    this.GasComposition.ZeroGasValues();
                    this.GasComposition.Azot.Value = 100.0F;
                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }
                else if (Alg.Value == GasAlg.Powietrze)
                {
                    var cf = this.Cfg2.Value;
                    if (!fromDictonary)
                    {
                        // The Powietrze preset adds up to 78.1022 + 20.9461 + 0.9160 + 0.0357 =
                        // 100.0000, with each value cast to float.
                        this.GasComposition.ZeroGasValues();
                        this.GasComposition.Azot.Value = (float)78.1022;
                        this.GasComposition.Tlen.Value = (float)20.9461;
                        this.GasComposition.Argon.Value = (float)0.9160;
                        this.GasComposition.DwutlenekWegla.Value = (float)0.0357;
                        this.toFillBeforeSend[Alg.Value] = new AlgSettings(this);
                    }

                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }
                else if (Alg.Value == GasAlg.DwutlenekWegla)
                {
                    var cf = this.Cfg2.Value;
                    this.GasComposition.ZeroGasValues();
                    this.GasComposition.DwutlenekWegla.Value = 100.0F;
                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }
                else if (Alg.Value == GasAlg.Wodor) // Wodor
                {
                    var cf = this.Cfg2.Value;
                    this.GasComposition.ZeroGasValues();
                    this.GasComposition.Wodor.Value = 100.0F;
                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }
                else
                {
                    // Any other GasAlg value only refilters the templates.
                    FilterGasTemplates(Alg.Value, Cfg2.Value);
                }

                // CanShowLimitsK depends on Alg, so it is re-announced after any Alg handling.
                this.OnPropertyChanged("CanShowLimitsK");
            }
        }



        /// <summary>
        /// Only a Cfg2 HasChanged event that reports true re-runs the Alg logic. algIsSet is true
        /// exactly for the duration of that call and is handed on to Restore, and tmpArgs supplies
        /// the "Value" name that call checks for.
        /// </summary>
        private void Cfg2_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasChanged" && this.Cfg2.HasChanged)
            {
                this.algIsSet = true;
                this.Alg_PropertyChanged(null, this.tmpArgs);
                this.algIsSet = false;
            }
        }

        /// <summary>
        /// Copies values into the elements, either from a device read or, with oldVal false, from a
        /// template. The Alg handlers are detached while Alg itself is filled, so a read value does
        /// not trigger presets or template selection.
        /// </summary>
        public void SetVals(IDPValue[] readValues, bool oldVal = true)
        {
            // Scalar elements come first; the composition is filled later, with its own
            // notifications switched off.
            this.FillElement(this.p1, readValues, oldVal);
            this.FillElement(this.t, readValues, oldVal);
            this.FillElement(this.C, readValues, oldVal);
            this.FillElement(this.Cc, readValues, oldVal);
            this.FillElement(this.Z, readValues, oldVal);
            this.FillElement(this.Zb, readValues, oldVal);
            this.FillElement(this.K, readValues, oldVal);
            this.FillElement(this.pb, readValues, oldVal);
            this.FillElement(this.Tb, readValues, oldVal);
            this.FillElement(this.T1, readValues, oldVal);
            this.FillElement(this.WobbeIdx, readValues, oldVal);
            this.FillElement(this.AlgStat, readValues, oldVal);

            // Notifications stay off while the components are zeroed and refilled, and are
            // switched back on only after the loop below.
            this.GasComposition.Notifications = false;
            this.GasComposition.ZeroGasValues(false);

            // Both Alg handlers are re-attached before Cfg2 and Cfg1 are filled, and Cfg2 keeps
            // its Test_PropertyChanged handler during its own fill.
            this.Alg.PropertyChanged -= this.Test_PropertyChanged;
            this.Alg.PropertyChanged -= this.Alg_PropertyChanged;
            this.FillElement(this.Alg, readValues, oldVal);
            this.Alg.PropertyChanged += this.Test_PropertyChanged;
            this.Alg.PropertyChanged += this.Alg_PropertyChanged;
            this.FillElement(Cfg2, readValues, oldVal);
            this.FillElement(Cfg1, readValues, oldVal);

            // Fills every component, not only the active ones, from the values read.
            for (int i = 0; i < this.GasComposition.AllGasComponents.Length; ++i)
            {
                this.FillElement(this.GasComposition.AllGasComponents[i], readValues, oldVal);
            }

            this.GasComposition.Notifications = true;

            // Hs, d, xCO2 and xH2 are not filled themselves; their read values only seed the
            // matching cfg elements. The "cfg" name is checked second, so it wins when both are
            // present: with Hs = 40 and "Hs cfg" = 38, HsCfg ends at 38.
            IDPValue hs = readValues.FirstOrDefault(w => w.DPParam.Name == "Hs");
            if (hs != null)
            {
                this.HsCfg.InitValue(hs.Value, hs.Status, oldVal);
                this.HsCfg.Initialized = true;
            }

            hs = readValues.FirstOrDefault(w => w.DPParam.Name == "Hs cfg");
            if (hs != null)
            {
                this.HsCfg.InitValue(hs.Value, hs.Status, oldVal);
                this.HsCfg.Initialized = true;
            }

            hs = readValues.FirstOrDefault(w => w.DPParam.Name == "d");
            if (hs != null)
            {
                this.dCfg.InitValue(hs.Value, hs.Status, oldVal);
                this.dCfg.Initialized = true;
            }

            hs = readValues.FirstOrDefault(w => w.DPParam.Name == "d cfg");
            if (hs != null)
            {
                this.dCfg.InitValue(hs.Value, hs.Status, oldVal);
                this.dCfg.Initialized = true;
            }

            hs = readValues.FirstOrDefault(w => w.DPParam.Name == "mCO2");
            if (hs != null)
            {
                this.xCO2Cfg.InitValue(Convert.ToDouble(hs.Value), hs.Status, oldVal);
                this.xCO2Cfg.Initialized = true;
            }

            hs = readValues.FirstOrDefault(w => w.DPParam.Name == "mCO2 cfg");
            if (hs != null)
            {
                this.xCO2Cfg.InitValue(Convert.ToDouble(hs.Value), hs.Status, oldVal);
                this.xCO2Cfg.Initialized = true;
            }

            hs = readValues.FirstOrDefault(w => w.DPParam.Name == "mH2");
            if (hs != null)
            {
                this.xH2Cfg.InitValue(Convert.ToDouble(hs.Value), hs.Status, oldVal);
                this.xH2Cfg.Initialized = true;
            }

            hs = readValues.FirstOrDefault(w => w.DPParam.Name == "mH2 cfg");
            if (hs != null)
            {
                this.xH2Cfg.InitValue(Convert.ToDouble(hs.Value), hs.Status, oldVal);
                this.xH2Cfg.Initialized = true;
            }

            // mN2 and RobCfg are taken only from their "cfg" DP names.
            hs = readValues.FirstOrDefault(w => w.DPParam.Name == "mN2 cfg");
            if (hs != null)
            {
                this.mN2.InitValue(Convert.ToDouble(hs.Value), hs.Status, oldVal);
                this.mN2.Initialized = true;
            }

            hs = readValues.FirstOrDefault(w => w.DPParam.Name == "rob cfg");
            if (hs != null)
            {
                this.RobCfg.InitValue(Convert.ToDouble(hs.Value), hs.Status, oldVal);
                this.RobCfg.Initialized = true;
            }

            // K1Sim is filled last, and its handler then refreshes CanShowLimitsK.
            this.FillElement(this.K1Sim, readValues, oldVal);
        }

        public bool ShowGasSelection
        {
            get
            {
                // True only when the filtered list has entries; the GasTemplates setter raises
                // this name together with its own.
                return this.GasTemplates != null && this.GasTemplates.Length > 0;
            }
        }

        /// <summary>
        /// Supplies the full template list. Clearing the cache forces filtering even when Alg and
        /// Cfg2 are unchanged, and that filtering can select a template and overwrite the current
        /// values through SetVals.
        /// </summary>
        public void SetGasTemplates(DPElementsTemplate[] tmp)
        {
            this.orginalGasTemplates = tmp;
            this.GasTemplates = tmp;
            this.lastAlg = null;
            this.lastCfg = null;
            this.FilterGasTemplates(this.Alg.Value, this.Cfg2.Value);
        }

        public DPElementsTemplate[] GasTemplates
        {
            get
            {
                return this.m_GasTemplates;
            }
            set
            {
                // ShowGasSelection is derived from this list, so both notifications are raised on
                // every assignment.
                this.m_GasTemplates = value;
                this.OnPropertyChanged("GasTemplates");
                this.OnPropertyChanged("ShowGasSelection");
            }
        }

        public DPElementsTemplate SelectedGas
        {
            get
            {
                return this.m_SelectedGas;
            }
            set
            {
                // The field is stored before SetVals runs, so code reacting during the fill reads
                // the new selection; with oldVal false the template's DPValues2 is applied as new
                // values.
                this.m_SelectedGas = value;

                if (this.m_SelectedGas != null)
                {
                    this.SetVals(this.SelectedGas.DPValues2.ToArray(), false);
                }

                this.OnPropertyChanged("SelectedGas");
            }
        }

        /// <summary>
        /// Uses a strict absolute difference below maxPrecision, 1e-5 by default: 298.15 against
        /// 298.150004 gives true, while a gap of exactly 0.00001 gives false. Any NaN operand gives
        /// false.
        /// </summary>
        private bool PrecisionCompare(double val1, double val2, double maxPrecision = 0.00001)
        {
            return Math.Abs(val1 - val2) < maxPrecision;
        }

        /// <summary>
        /// A template matches only if each of its values agrees with the current state. Alg,
        /// RobCfg, mN2, Tb, T1, Cfg1 and Cfg2 are found by parameter Index; Hs, HsCfg, d, dCfg,
        /// xCO2, xCO2Cfg, xH2 and xH2Cfg are found by name and compared against the cfg elements;
        /// every other value must belong to a gas component. An empty array matches.
        /// </summary>
        private bool IsProperTemplate(DPVal[] dpParams)
        {
            bool found = false;

            foreach (var item in dpParams)
            {
                // Casting DPParam to Param throws if the entry has another type;
                // TryFindProperTemplate catches the exception and returns null.
                if (((Param)item.DPParam).Index == this.Alg.DPParam.Index)
                {
                    if ((GasAlg)(item.Value) != this.Alg.Value)
                    {
                        return false;
                    }

                    continue;
                }
                else if (((Param)item.DPParam).Index == this.RobCfg.DPParam.Index)
                {
                    if (!this.PrecisionCompare(Convert.ToDouble(item.Value), this.RobCfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (((Param)item.DPParam).Index == this.mN2.DPParam.Index)
                {
                    if (!this.PrecisionCompare(Convert.ToDouble(item.Value), this.mN2.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (((Param)item.DPParam).Index == this.Tb.DPParam.Index)
                {
                    // Tb and T1 are compared as Convert.ToSingle results widened to double, so
                    // both sides carry single precision.
                    if (!this.PrecisionCompare(Convert.ToSingle(item.Value), this.Tb.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (((Param)item.DPParam).Index == this.T1.DPParam.Index)
                {
                    if (!this.PrecisionCompare(Convert.ToSingle(item.Value), this.T1.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (((Param)item.DPParam).Index == this.Cfg1.DPParam.Index)
                {
                    if ((Cfg1)item.Value != this.Cfg1.Value)
                    {
                        return false;
                    }

                    continue;
                }
                else if (((Param)item.DPParam).Index == this.Cfg2.DPParam.Index)
                {
                    if ((Cfg2)item.Value != this.Cfg2.Value)
                    {
                        return false;
                    }

                    continue;
                }
                else if (item.DPParam.Name == this.Hs.DPParam.Name)
                {
                    // Entries under the measured names Hs, d, xCO2 and xH2 are compared with the
                    // cfg elements, the same way SetVals seeds the cfg elements from those names.
                    if (!this.PrecisionCompare(Convert.ToDouble(item.Value), this.HsCfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (item.DPParam.Name == this.HsCfg.DPParam.Name)
                {
                    if (!this.PrecisionCompare(Convert.ToDouble(item.Value), this.HsCfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (item.DPParam.Name == this.d.DPParam.Name)
                {
                    if (!this.PrecisionCompare(Convert.ToDouble(item.Value), this.dCfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (item.DPParam.Name == this.dCfg.DPParam.Name)
                {
                    if (!this.PrecisionCompare(Convert.ToDouble(item.Value), this.dCfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (item.DPParam.Name == this.xCO2.DPParam.Name)
                {
                    if (!this.PrecisionCompare(Convert.ToSingle(item.Value), this.xCO2Cfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (item.DPParam.Name == this.xCO2Cfg.DPParam.Name)
                {
                    if (!this.PrecisionCompare(Convert.ToSingle(item.Value), this.xCO2Cfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (item.DPParam.Name == this.xH2.DPParam.Name)
                {
                    if (!this.PrecisionCompare(Convert.ToSingle(item.Value), this.xH2Cfg.Value))
                    {
                        return false;
                    }

                    continue;
                }
                else if (item.DPParam.Name == this.xH2Cfg.DPParam.Name)
                {
                    if (!this.PrecisionCompare(Convert.ToSingle(item.Value), this.xH2Cfg.Value))
                    {
                        return false;
                    }

                    continue;
                }

                // A value that matches no parameter above must match a gas component by Index and
                // lie within tolerance; otherwise found stays false and the template is rejected.
                foreach (ConfigElement<float> element in this.GasComposition.AllGasComponents)
                {
                    if (((Param)item.DPParam).Index == element.DPParam.Index)
                    {
                        if (!PrecisionCompare(Convert.ToSingle(item.Value), element.Value))
                        {
                            break;
                        }

                        found = true;
                        break;
                    }
                }

                // found is reset for the next entry, so each template value has to find its own
                // matching component.
                if (found)
                {
                    found = false;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// With before false, the snapshots are replaced by a single AlgSettings for the current
        /// Alg, so the saved PropanButan and Powietrze snapshots are dropped and their presets are
        /// written again on the next switch. With before true, the same rebuild is deferred to the
        /// next Alg value change.
        /// </summary>
        public void ResetGasTemplates(bool before = false)
        {
            if (before == false)
            {
                this.toFillBeforeSend = new Dictionary<GasAlg, AlgSettings>();
                toFillBeforeSend.Add(this.Alg.Value, new AlgSettings(this));
            }
            else
            {
                waitForReset = true;
            }
        }

        /// <summary>
        /// Returns the first template, in GasTemplates order, that matches the current values. It
        /// returns null when the list is null or empty, when nothing matches, or when any
        /// comparison throws.
        /// </summary>
        public DPElementsTemplate TryFindProperTemplate()
        {
            try
            {
                if (this.GasTemplates != null)
                {
                    foreach (var gasTemplate in this.GasTemplates)
                    {
                        if (this.IsProperTemplate(gasTemplate.DPValues2.ToArray()))
                        {
                            return gasTemplate;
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
        /// Runs on a Value change of Alg or of Cfg2. It refilters the templates and then raises
        /// every visibility property derived from those two; the strings must match the property
        /// names exactly.
        /// </summary>
        private void Test_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                try
                {
                    if ((this.Cfg2.Value & this.algPossibilites[this.Alg.Value]) == 0)
                    {
                        if (this.Alg.Value != GasAlg.SGERG88)
                        {
                            this.Cfg2.PropertyChanged -= this.Test_PropertyChanged;
                            this.Cfg2.PropertyChanged += this.Test_PropertyChanged;
                        }
                    }
                }
                catch (Exception)
                {
                }

                this.FilterGasTemplates(this.Alg.Value, this.Cfg2.Value);
                this.OnPropertyChanged("ShowGasParams");
                this.OnPropertyChanged("ShowCFG2");
                this.OnPropertyChanged("ShowGasComposition");
                this.OnPropertyChanged("ShowGasComp");
                this.OnPropertyChanged("ShowHs");
                this.OnPropertyChanged("ShowD");
                this.OnPropertyChanged("ShowmCO2");
                this.OnPropertyChanged("ShowH2");
                this.OnPropertyChanged("ShowmN2");
                this.OnPropertyChanged("ShowmRob");
                this.OnPropertyChanged("CanShowBiogas");
                this.OnPropertyChanged("CanShowT1");
            }
        }

        /// <summary>
        /// Only Fixed.
        /// </summary>
        public bool CanShowBiogas
        {
            get
            {
                return this.Alg.Value == GasAlg.Fixed;
            }
        }

        /// <summary>
        /// The same as ShowGasParams.
        /// </summary>
        public bool ShowHs
        {
            get
            {
                return ShowGasParams;
            }
        }

        public bool ShowD
        {
            get
            {
                // Hidden for AGANX19 and GERG91, whose element lists contain no dCfg and whose
                // branch in Alg_PropertyChanged sets dCfg to zero.
                return ShowGasParams && (this.Alg.Value != GasAlg.AGANX19 &&
                    this.Alg.Value != GasAlg.GERG91);
            }
        }

        public bool ShowmCO2
        {
            get
            {
                // Shown for every parameter mode except Fixed.
                return (ShowGasParams && this.Alg.Value != GasAlg.Fixed);
            }
        }

        public bool ShowH2
        {
            get
            {
                // Among the parameter modes, this is true for SGERG88 with Parametrs, whose
                // ParamElements list includes xH2Cfg; it is false for Fixed, AGA8G1, AGA8G2,
                // AGANX19 and GERG91.
                return ShowGasParams && this.Alg.Value != GasAlg.Fixed &&
                    this.Alg.Value != GasAlg.AGA8G1 &&
                    this.Alg.Value != GasAlg.AGA8G2 &&
                    this.Alg.Value != GasAlg.AGANX19 &&
                    this.Alg.Value != GasAlg.GERG91;
            }
        }

        public bool ShowmN2
        {
            get
            {
                // These are exactly the algorithms whose saved element lists include mN2.
                return ShowGasParams && (this.Alg.Value == GasAlg.GERG91 ||
                    this.Alg.Value == GasAlg.AGANX19 ||
                    this.Alg.Value == GasAlg.AGA8G2);
            }
        }

        public bool ShowmRob
        {
            get
            {
                // These are exactly the algorithms whose saved element lists include RobCfg.
                return ShowGasParams && (this.Alg.Value == GasAlg.AGANX19 ||
                    this.Alg.Value == GasAlg.GERG91);
            }
        }

        public bool ShowCFG2
        {
            get
            {
                // Among the named values, only SGERG88 passes, so Cfg2 is offered only there or
                // for a GasAlg value not listed here.
                return (Alg.Value != GasAlg.Fixed && Alg.Value != GasAlg.AGA8_92DC &&
                   Alg.Value != GasAlg.AGA8G1 &&
                    Alg.Value != GasAlg.AGA8G2 &&
                    Alg.Value != GasAlg.AGANX19 && Alg.Value != GasAlg.GERG91 &&
                     Alg.Value != GasAlg.PropanButan && Alg.Value != GasAlg.Azot
                     && Alg.Value != GasAlg.Wodor &&
                      Alg.Value != GasAlg.Powietrze && Alg.Value != GasAlg.DwutlenekWegla);
            }
        }

        public bool ShowGasParams
        {
            get
            {
                // Parameter entry and composition entry are exclusive, which keeps the parameter
                // block and the composition block of ItemsToWrite from both applying at once.
                return !this.ShowGasComposition;
            }
        }

        public bool ShowGasComp
        {
            get
            {
                // False for Azot, Wodor and DwutlenekWegla; Powietrze and PropanButan keep their
                // composition visible.
                if (this.Alg.Value == GasAlg.Azot ||
                this.Alg.Value == GasAlg.Wodor ||
                this.Alg.Value == GasAlg.DwutlenekWegla)
                {
                    return false;
                }

                return true;
            }
        }

        public bool ShowGasComposition
        {
            get
            {
                // SGERG88 counts as composition entry only while Cfg2 is GasComposition;
                // FilterGasTemplates and ItemsToWrite both depend on this result.
                if (this.Alg.Value == GasAlg.AGA8_92DC ||
                    this.Alg.Value == GasAlg.PropanButan ||
                    this.Alg.Value == GasAlg.Azot ||
                    this.Alg.Value == GasAlg.Powietrze ||
                    this.Alg.Value == GasAlg.Wodor ||
                    this.Alg.Value == GasAlg.DwutlenekWegla ||
                    (this.Alg.Value == GasAlg.SGERG88 &&
                    this.Cfg2.Value == ObraLix.Cfg2.GasComposition))
                {
                    return true;
                }

                return false;
            }
        }

        public GasCompositionElement GasComposition { get; private set; }

        public ConfigElement<GasAlg> Alg { get; private set; }

        public ConfigElement<Cfg1> Cfg1 { get; private set; }

        public ConfigElement<Cfg2> Cfg2 { get; private set; }

        public ConfigElement<double> Hs { get; private set; }

        public ConfigElement<double> d { get; private set; }

        /// <summary>
        /// Measured xCO2 and xH2 are float elements, while the matching cfg elements are double,
        /// which is why SetVals converts before seeding them.
        /// </summary>
        public ConfigElement<float> xCO2 { get; private set; }

        public ConfigElement<float> xH2 { get; private set; }

        public ConfigElement<double> Rob { get; private set; }

        public ConfigElement<double> RobCfg { get; private set; }

        public ConfigElement<double> HsCfg { get; private set; }

        public ConfigElement<double> dCfg { get; private set; }

        public ConfigElement<double> xCO2Cfg { get; private set; }

        public ConfigElement<double> xH2Cfg { get; private set; }

        public ConfigElement<double> mN2 { get; private set; }

        public ConfigElement<double> K1Sim { get; private set; }

        public ConfigElement<float> p1 { get; private set; }

        public ConfigElement<float> t { get; private set; }

        public ConfigElement<double> C { get; private set; }

        public ConfigElement<double> Cc { get; private set; }

        public ConfigElement<double> Z { get; private set; }

        public ConfigElement<double> Zb { get; private set; }

        public ConfigElement<double> K { get; private set; }

        public ConfigElement<double> Rom { get; private set; }

        public ConfigElement<float> pb { get; private set; }

        public ConfigElement<float> Tb { get; private set; }

        public ConfigElement<float> T1 { get; private set; }

        public ConfigElement<ushort> AlgStat { get; private set; }

        public ConfigElement<float> WobbeIdx { get; private set; }

        public ConfigElement<C6PlusRatio> C6PlusRatio { get; private set; }

        /// <summary>
        /// Builds the list of elements to save for the current algorithm. Example: SGERG88 with
        /// Parametrs gives K1Sim, Tb, T1, Alg, Cfg2, HsCfg, dCfg, xCO2Cfg and xH2Cfg, which is nine
        /// elements.
        /// </summary>
        public ConfigElementBase[] GasElementsToSave
        {
            get
            {
                List<ConfigElementBase> elements = new List<ConfigElementBase>();

                // K1Sim is added first, so for Fixed, which skips the block below, it is the only
                // element returned.
                elements.Add(K1Sim);

                // Tb, T1 and Alg are added for every value except Fixed; Azot, DwutlenekWegla and
                // any value not matched below end with only these three besides K1Sim.
                if (this.Alg.Value != GasAlg.Fixed)
                {
                    elements.Add(Tb);
                    elements.Add(T1);
                    elements.Add(Alg);

                    // The composition branches add Cfg1 and only the active non-zero components,
                    // not all 37.
                    if (this.Alg.Value == GasAlg.AGA8_92DC)
                    {
                        elements.Add(Cfg1);
                        elements.AddRange(this.GasComposition.ActiveNonZeroGasComponents);
                    }
                    else if (this.Alg.Value == GasAlg.SGERG88)
                    {
                        // For SGERG88, Cfg2 decides between the four parameter elements and Cfg1
                        // plus the composition.
                        elements.Add(Cfg2);
                        if (this.Cfg2.Value == ObraLix.Cfg2.Parametrs)
                        {
                            elements.AddRange(this.ParamElements);
                        }
                        else if (this.Cfg2.Value == ObraLix.Cfg2.GasComposition)
                        {
                            elements.Add(Cfg1);
                            elements.AddRange(this.GasComposition.ActiveNonZeroGasComponents);
                        }
                    }
                    else if (this.Alg.Value == GasAlg.Powietrze)
                    {
                        elements.Add(Cfg1);
                        elements.AddRange(this.GasComposition.ActiveNonZeroGasComponents);
                    }
                    else if (this.Alg.Value == GasAlg.Wodor)
                    {
                        elements.Add(Cfg1);
                        elements.AddRange(this.GasComposition.ActiveNonZeroGasComponents);
                    }
                    else if (this.Alg.Value == GasAlg.PropanButan)
                    {
                        elements.Add(Cfg1);
                        elements.AddRange(this.GasComposition.ActiveNonZeroGasComponents);
                    }
                    else if (this.Alg.Value == GasAlg.AGA8G1)
                    {
                        elements.AddRange(this.AgaG1Elements);
                    }
                    else if (this.Alg.Value == GasAlg.AGA8G2)
                    {
                        elements.AddRange(this.AgaG2Elements);
                    }
                    else if (this.Alg.Value == GasAlg.AGANX19)
                    {
                        elements.AddRange(this.AgaNX19Elements);
                    }
                    else if (this.Alg.Value == GasAlg.GERG91)
                    {
                        elements.AddRange(this.GERG91Elements);
                    }
                }

                if (elements.Count > 0)
                {
                    return elements.ToArray();
                }

                return new ConfigElementBase[0];
            }
        }

        /// <summary>
        /// A fixed set of the six cfg-type elements, independent of the algorithm.
        /// </summary>
        public ConfigElementBase[] ConfigElements
        {
            get
            {
                return new ConfigElementBase[]
                {
                Cfg1,
                Cfg2,
                HsCfg,
                dCfg,
                xCO2Cfg,
                xH2Cfg
                };
            }
        }

        /// <summary>
        /// Contains no mN2, which matches AGA8G1 setting mN2 to zero in Alg_PropertyChanged.
        /// </summary>
        protected ConfigElementBase[] AgaG1Elements
        {
            get
            {
                return new ConfigElementBase[]
                {
                    HsCfg,
                    dCfg,
                    xCO2Cfg
                };
            }
        }

        /// <summary>
        /// Contains no HsCfg, unlike the AGA8G1 list.
        /// </summary>
        protected ConfigElementBase[] AgaG2Elements
        {
            get
            {
                return new ConfigElementBase[]
                {
                    dCfg,
                    xCO2Cfg,
                    mN2
                };
            }
        }

        /// <summary>
        /// Same contents as GERG91Elements.
        /// </summary>
        protected ConfigElementBase[] AgaNX19Elements
        {
            get
            {
                return new ConfigElementBase[]
                {
                    HsCfg,
                    RobCfg,
                    xCO2Cfg,
                    mN2
                };
            }
        }

        protected ConfigElementBase[] GERG91Elements
        {
            get
            {
                return new ConfigElementBase[]
                {
                    HsCfg,
                    RobCfg,
                    xCO2Cfg,
                    mN2
                };
            }
        }

        /// <summary>
        /// Used both when saving SGERG88 with Parametrs and when writing in any parameter mode.
        /// </summary>
        public ConfigElementBase[] ParamElements
        {
            get
            {
                return new ConfigElementBase[]
                {
                    HsCfg,
                    dCfg,
                    xCO2Cfg,
                    xH2Cfg
                };
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Every element is read regardless of algorithm: 28 fixed elements, then all gas
        /// components, then C6PlusRatio when it exists.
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
                elements.Add(K1Sim);
                elements.Add(T1);
                elements.Add(Rom);
                elements.Add(AlgStat);
                foreach (ConfigElement<float> element in this.GasComposition.AllGasComponents)
                {
                    elements.Add(element);
                }

                if (this.C6PlusRatio != null)
                {
                    elements.Add(this.C6PlusRatio);
                }

                return elements.ToArray();
            }
        }

        public override ConfigElementBase[] ItemsToWrite
        {
            get
            {
                List<ConfigElementBase> elements = new List<ConfigElementBase>();

                // Tb, T1, Alg, K1Sim and Cfg2 are written in every mode.
                elements.Add(Tb);
                elements.Add(T1);
                elements.Add(Alg);
                elements.Add(K1Sim);

                // In parameter mode, RobCfg and mN2 are written along with ParamElements whatever
                // the algorithm is.
                if (this.ShowGasParams)
                {
                    foreach (ConfigElementBase sub in this.ParamElements)
                    {
                        elements.Add(sub);
                    }

                    elements.Add(RobCfg);
                    elements.Add(mN2);
                }

                elements.Add(Cfg2);
                // When at least one active non-zero component is valid and changed, every sendable
                // component above zero is written, not only the changed ones. Example: with
                // 4/49/46/1 and only the 49 edited, all four are sent.
                if (this.ShowGasComposition &&
                    this.GasComposition.CanSend)
                {
                    elements.Add(Cfg1);
                    bool anyChanges = false;
                    foreach (ConfigElement<float> element in this.GasComposition.ActiveNonZeroGasComponents)
                    {
                        if (element.IsValid && element.HasChanged)
                        {
                            anyChanges = true;
                            break;
                        }
                    }

                    if (anyChanges)
                    {
                        foreach (ConfigElement<float> element in this.GasComposition.ActiveNonZeroGasComponents)
                        {
                            if (element.CanSend && element.Value > 0)
                            {
                                elements.Add(element);
                            }
                        }
                    }
                }

                // Fixed is not a composition mode, so its components are added only here, when the
                // composition reports a change; the block above never adds them for Fixed.
                if (this.Alg.Value == GasAlg.Fixed && this.GasComposition.HasChanged)
                {
                    foreach (ConfigElement<float> element in this.GasComposition.ActiveNonZeroGasComponents)
                    {
                        if (element.CanSend && element.Value > 0)
                        {
                            elements.Add(element);
                        }
                    }
                }

                // Written whenever it exists.
                if (this.C6PlusRatio != null)
                {
                    elements.Add(this.C6PlusRatio);
                }

                return elements.ToArray();
            }
        }
    }
}
