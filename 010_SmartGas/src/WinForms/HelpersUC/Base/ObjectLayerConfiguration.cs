/*
 * Holds optional object-layer request grouping flags and the set of objects a test may use.
 */
using SmartGas.Objects;

namespace SmartGas.WinForms.HelpersUC.Base
{
    public class ObjectLayerConfiguration
    {
        public bool? SendGetAndPutRequestsSeperate { get; set; }

        public bool? SendOnlyOneRequestPerPacket { get; set; }

        public Obj[] AllowedObjects { get; set; }
    }
}
