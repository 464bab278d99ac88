using System;

namespace SmartGas.WinForms.Helpers
{
    /// <summary>Marks a panel shown as a tab of SmartGasHelpersUC (the helper tools module).</summary>
    public class SmartGasHelperModuleAttribute : Attribute
    {
        public string Name { get; private set; }

        public string Description { get; private set; }

        public int Position { get; private set; }

        public SmartGasHelperModuleAttribute(Type tp, string nameKey, string descKey, int pos)
        {
            Name = ResourceHelper.GetResourceLookup(tp, nameKey);
            Description = ResourceHelper.GetResourceLookup(tp, descKey);
            Position = pos;
        }
    }
}
