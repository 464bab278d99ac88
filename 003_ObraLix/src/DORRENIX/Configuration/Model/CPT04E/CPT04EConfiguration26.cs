#region Imports

using ObraLix;
using ObraLix.Modules.Configuration.Base;
using EvmeLix.GazModem;

#endregion

namespace DORRENIX.Configuration.Model.CPT04E
{
    /// <summary>
    /// Setting pages of the CPT-04 E with DP table version 26; the Qm stream page shows the flow
    /// range of the gas meter page.
    /// </summary>
    [Configuration("CPT-04 E", "26", "")]
    public class CPT04EConfiguration26 : GroupConfiguration
    {
        public CPT04EConfiguration26(GMDeviceID devID, DPItem[] dp, bool allParams)
            : base(devID, dp, allParams, GetParts(devID, dp))
        {
        }

        static IConfigurationPart[] GetParts(GMDeviceID devID, DPItem[] dp)
        {
            var gasMeter = new CPT04EGasMeterModel26(devID, dp);
            return new IConfigurationPart[]
            {
                new CPT04EGeneralModel26(devID, dp),
                gasMeter,
                new CPT04EStreamQModel26(devID, dp, gasMeter.Qm_min, gasMeter.Qm_max),
                new CPT04EOutputsModel26(devID, dp),
                new CPT04ECountersModel26(devID, dp),
                new CPT04EInterfacesModel(devID, dp),
                new CPT04EUsersModel(devID, dp),
            };
        }
    }
}
