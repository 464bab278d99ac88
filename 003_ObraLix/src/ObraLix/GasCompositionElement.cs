using System;
using System.ComponentModel;
using System.Linq;
using EvmeLix;
using EvmeLix.GazModem;

namespace ObraLix
{
    /// <summary>
    /// One gas component in percent, bound to the data point named by its formula; it holds the
    /// whole composition it belongs to.
    /// </summary>
    [Serializable]
    public class GasComp : ConfigElement<float>
    {
        public GasComp(DPItem dp, float value, GasComp[] composition, IValidator<float> valid = null)
            : base(dp, dp.Name, value, valid)
        {
            Composition = composition;
        }

        public GasComp[] Composition { get; private set; }
    }

    /// <summary>
    /// The gas composition of a corrector: all components, the active ones (the device's writable
    /// ones; with a C6+ split the heavier hydrocarbons are counted into C6H14) and named access to
    /// the components the algorithms set. It can be sent when the active components are valid and
    /// add up to 100 percent.
    /// </summary>
    public class GasCompositionElement : NotificationBase
    {
        static readonly string[] c6PlusNames = new string[] { "C7H16", "C8H18", "C9H20", "C10H22" };
        ConfigElement<C6PlusRatio> c6Plus;
        bool notifications = true;

        public GasCompositionElement(GasComp[] components, ConfigElement<GasAlg> alg, ConfigElement<Cfg2> cfg2, ConfigElement<C6PlusRatio> c6PlusRatio = null)
        {
            AllGasComponents = components;
            Alg = alg;
            Cfg2 = cfg2;
            c6Plus = c6PlusRatio;
            foreach (var c in components)
            {
                c.PropertyChanged += Component_PropertyChanged;
            }
        }

        public ConfigElement<GasAlg> Alg { get; private set; }

        public ConfigElement<Cfg2> Cfg2 { get; private set; }

        public GasComp[] AllGasComponents { get; private set; }

        public GasComp[] ActiveGasComponents
        {
            get { return AllGasComponents.Where(w => w.CanBeModified && !(c6Plus != null && c6PlusNames.Contains(w.DPParam.Name))).ToArray(); }
        }

        public GasComp[] ActiveNonZeroGasComponents
        {
            get { return ActiveGasComponents.Where(w => w.Value != 0).ToArray(); }
        }

        /// <summary>
        /// With false the component changes raise no notices here.
        /// </summary>
        public bool Notifications
        {
            get { return notifications; }
            set
            {
                notifications = value;
                if (value)
                {
                    RaiseChanged();
                }
            }
        }

        public bool HasChanged
        {
            get { return ActiveGasComponents.Any(w => w.HasChanged); }
        }

        public bool CanSend
        {
            get
            {
                var active = ActiveGasComponents;
                return active.All(w => w.IsValid) && Math.Abs(active.Sum(w => (double)w.Value) - 100.0) < 0.0001;
            }
        }

        /// <summary>
        /// Sets every component to zero, raising this element's notices once at the end when
        /// notify is true.
        /// </summary>
        public void ZeroGasValues(bool notify = true)
        {
            bool old = notifications;
            notifications = false;
            foreach (var c in AllGasComponents)
            {
                c.Value = 0;
            }
            notifications = old;
            if (notify)
            {
                RaiseChanged();
            }
        }

        public GasComp Azot { get { return Get("N2"); } }
        public GasComp Argon { get { return Get("Ar"); } }
        public GasComp Etan { get { return Get("C2H6"); } }
        public GasComp Propan { get { return Get("C3H8"); } }
        public GasComp Tlen { get { return Get("O2"); } }
        public GasComp Wodor { get { return Get("H2"); } }
        public GasComp IButan { get { return Get("i-C4H10"); } }
        public GasComp NButan { get { return Get("n-C4H10"); } }
        public GasComp DwutlenekWegla { get { return Get("CO2"); } }

        GasComp Get(string formula)
        {
            return AllGasComponents.First(w => w.DPParam.Name == formula);
        }

        void Component_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (notifications && (e.PropertyName == "Value" || e.PropertyName == "HasChanged"))
            {
                RaiseChanged();
            }
        }

        void RaiseChanged()
        {
            OnPropertyChanged("HasChanged");
            OnPropertyChanged("CanSend");
        }
    }
}
