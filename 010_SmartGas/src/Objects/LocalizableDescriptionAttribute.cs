/*
 * Sets a description attribute's text by looking up the given key in the project's resource
 * manager when the attribute is constructed.
 */
using SmartGas.Properties;
using System;
using System.ComponentModel;
using System.Text;

namespace SmartGas.Objects
{
    [Serializable]
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {

        public LocalizableDescriptionAttribute(string resourceKey)
            : base(Resources.ResourceManager.GetString(resourceKey))
        {

        }
    }
}
