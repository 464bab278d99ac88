using SmartGas;

namespace SmartGas.WinForms.Helpers
{
    /// <summary>A helper tab that works on the connected meter (handed in by SmartGasHelpersUC).</summary>
    public interface ISGHelperModule
    {
        void InitWithServices(SmartGasBase ds);
    }
}
