/*
 * Hands out a new IStdObjList for the given definitions on each call: either a StdObjSet or a
 * CRS04ObjSet.
 */
using SmartGas.Helpers;

namespace SmartGas.Objects
{
    public static class ObjSetFactory
    {
        public static IStdObjList GetSmartGasSet(IObjDefinitions def)
        {
            return new StdObjSet(def);
        }

        public static IStdObjList GetCRS04Set(IObjDefinitions def)
        {
            return new CRS04ObjSet(def);
        }
    }

}
