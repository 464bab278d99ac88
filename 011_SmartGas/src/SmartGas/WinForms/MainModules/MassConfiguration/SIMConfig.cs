/*
 * Holds one SIM number, its PIN, a configuration path and a firmware path, set once in the
 * constructor; the DataContract and DataMember attributes let DataContractSerializer write and
 * restore all four values.
 */
using System.Runtime.Serialization;
namespace SmartGas.WinForms.MainModules.MassConfiguration
{
    [DataContract]
    class SIMConfig : EvmeLix.NotificationBase
    {
        /// <summary>
        /// Arguments are stored exactly as passed, without checks, so null or empty values are
        /// kept.
        /// </summary>
        public SIMConfig(string sIM, string pIN,string path,string fwPath)
        {
            this.SIM = sIM;
            this.PIN = pIN;
            this.ConfigPath = path;
            this.FWPath = fwPath;
        }
        [DataMember]
        public string SIM { get; private set; }
        [DataMember]
        public string PIN { get; private set; }
        [DataMember]
        public string ConfigPath { get; private set; }
        [DataMember]
        public string FWPath { get; private set; }
    }
}
