using SmartGas.Objects;

namespace SmartGas.WinForms.MainModules.Configuration
{
    /// <summary>
    /// The label of one device object (see SmartElementLabelComposite). With showUnit the object's
    /// unit follows the text.
    /// </summary>
    public class SmartElementLabel : SmartElementLabelComposite
    {
        public void Init(Obj obj, SmartGasBase sgbase, bool readOnly, bool showUnit)
        {
            Init(new[] { obj }, sgbase, readOnly);
            if (showUnit && !string.IsNullOrEmpty(obj.Unit))
                Text += " [" + obj.Unit + "]";
        }
    }
}
