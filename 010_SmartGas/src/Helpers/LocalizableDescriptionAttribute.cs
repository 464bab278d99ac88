/*
 * Sets the description text by looking up a resource key when the attribute is constructed. An
 * unknown key yields a null description.
 */
using System;

namespace SmartGas.Helpers
{
  [Serializable]
  public class LocalizableDescriptionAttribute : System.ComponentModel.DescriptionAttribute
  {
    public LocalizableDescriptionAttribute(string resourceKey)
      : base(SmartGas.Properties.Resources.ResourceManager.GetString(resourceKey))
    {
    }
  }
}
