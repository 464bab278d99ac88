using SmartGas.Objects;

namespace SmartGas.WinForms.MainModules.Configuration
{
    /// <summary>
    /// The label of one device object (see SmartElementLabelComposite).
    /// </summary>
    public class SmartElementLabel : SmartElementLabelComposite
    {
        public void Init(Obj obj, SmartGasBase sgbase, bool readOnly, bool forceChangeVisible = false)
        {
            ForceChangedVisible = forceChangeVisible;
            Init(new[] { obj }, sgbase, readOnly);
        }
    }
}
