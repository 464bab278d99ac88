/*
 * Three attributes that each take a resource key, look up the matching string in
 * Resources.ResourceManager and hand it to the standard System.ComponentModel description,
 * display-name or category attribute, so property grids show localized text.
 */
using System;
using System.Text;
using System.ComponentModel;
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP.GasComposition
{
    [Serializable]
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// The lookup runs when the attribute object is created and uses the current UI culture;
        /// GetString returns null for a key it does not find, and that null goes to the base
        /// attribute.
        /// </summary>
        public LocalizableDescriptionAttribute(string resourceKey) : base(Resources.ResourceManager.GetString(resourceKey))
        {
        }
    }
    [Serializable]
    public class LocalizableDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizableDisplayNameAttribute(string resourceKey) : base(Resources.ResourceManager.GetString(resourceKey))
        {
        }
    }
    [Serializable]
    public class LocalizableCategoryAttribute : CategoryAttribute
    {
        public LocalizableCategoryAttribute(string resourceKey) : base(Resources.ResourceManager.GetString(resourceKey))
        {
        }
    }
}
