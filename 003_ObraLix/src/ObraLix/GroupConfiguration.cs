using System.Linq;
using EvmeLix;
using EvmeLix.GazModem;
using ObraLix.Modules.Configuration;
using ObraLix.Modules.Configuration.Base;

namespace ObraLix
{
    /// <summary>
    /// A device's configuration made of its setting pages. With allParams the data points that no
    /// page covers are gathered under Others, so every parameter can be read and written.
    /// </summary>
    public abstract class GroupConfiguration : NotificationBase, IDeviceConfiguration
    {
        protected GroupConfiguration(GMDeviceID devID, DPItem[] dp, bool allParams, params IConfigurationPart[] parts)
        {
            DeviceID = devID;
            Parts = parts;
            var covered = parts.SelectMany(w => w.ItemsToRead.Concat(w.ItemsToWrite)).Select(w => w.DPParam.Index).ToList();
            var rest = allParams ? dp.Where(w => !covered.Contains(w.Index)).ToArray() : new DPItem[0];
            Others = new BaseModel(ConfigurationHelpers.GetDefaultConfigElements(rest), DORRENIX.Properties.Resources.Inne);
        }

        public GMDeviceID DeviceID { get; private set; }

        public IConfigurationPart[] Parts { get; private set; }

        public IDeviceConfiguration Others { get; private set; }

        public ConfigElementBase[] ItemsToRead
        {
            get { return Parts.SelectMany(w => w.ItemsToRead).Concat(Others.ItemsToRead).ToArray(); }
        }

        public ConfigElementBase[] ItemsToWrite
        {
            get { return Parts.SelectMany(w => w.ItemsToWrite).Concat(Others.ItemsToWrite).ToArray(); }
        }
    }
}
