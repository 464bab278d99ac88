/*
 * Marks a TestModel as usable in TestModelSteps; it adds no behavior.
 */
using SmartGas.WinForms.HelpersUC.Base;
namespace SmartGas.Tests
{
    public abstract class TestStep : TestModel
    {
        public TestStep(SmartGasBase sBase, int id, string name, string desc, TestConfiguration config) : base(sBase, id, name, desc, config)
        {
        }
    }
}
