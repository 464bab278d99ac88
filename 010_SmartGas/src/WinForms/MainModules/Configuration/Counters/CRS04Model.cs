using SmartGas.Objects;
using SmartGas.WinForms.MainModules.Configuration.Security;

namespace SmartGas.WinForms.MainModules.Configuration.Counters
{
    /// <summary>
    /// The configuration group of a CRS-04: the objects of its additional parameters group.
    /// </summary>
    public class CRS04Model : CGroup
    {
        public CRS04Model(string name, SmartGasBase sb)
            : base(name, sb)
        {
        }

        public override Obj[] Objects
        {
            get { return (sG.ObjSet as CRS04ObjSet).CRS04TempGroup.GetAll(); }
        }
    }
}
