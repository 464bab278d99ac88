using System;

namespace ObraLix
{
    /// <summary>
    /// Names a device (type with its DP and ZD table versions) that a configuration class serves;
    /// ConfigurationFinder lists the class once for each attribute it carries.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ConfigurationAttribute : Attribute
    {
        public ConfigurationAttribute(string devType, string dpVer, string zdVer, string manufacturer = "")
        {
            Device = new GMDeviceID(manufacturer, devType, dpVer, zdVer);
        }

        public GMDeviceID Device { get; private set; }
    }
}
