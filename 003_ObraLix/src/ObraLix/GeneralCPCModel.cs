/*
 * Configuration page model that binds the parameters named "p", "p min", "p max", "t otocz" and
 * "Uzas", looked up by name, to float elements created with 0.0f. It also pairs the two range
 * elements into a LimitsModel.
 */
using EvmeLix;
using EvmeLix.GazModem;
using DORRENIX;

namespace ObraLix
{
    public class GeneralCPCModel : ModelConfigBase
    {
        public GeneralCPCModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            P = new ConfigElement<float>(GetDPByName("p"), "Ciśnienie P", 0.0f);
            Pmin = new ConfigElement<float>(GetDPByName("p min"), "Zakres p min", 0.0f);
            Pmax = new ConfigElement<float>(GetDPByName("p max"), "Zakres p max", 0.0f);
            // Must come after Pmin and Pmax are built, since it receives those instances.
            PLimits = new LimitsModel(Pmin, Pmax);
            Totocz = new ConfigElement<float>(GetDPByName("t otocz"), "Temperatura otoczenia", 0.0f);
            Uzas = new ConfigElement<float>(GetDPByName("Uzas"), "Napięcie zasilania", 0.0f);
        }
        public override ImgElement Image
        {
            get { return ImgElement.GasMeter; }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.Ogólne; }
        }

        public LimitsModel PLimits { get; private set; }

        public ConfigElement<float> P { get; private set; }

        public ConfigElement<float> Uzas { get; private set; }

        public ConfigElement<float> Pmin { get; private set; }

        public ConfigElement<float> Pmax { get; private set; }

        public ConfigElement<float> Totocz { get; private set; }
    }
}
