/*
 * Groups two device diagnostics, battery level labelled in percent and temperature labelled in
 * degrees Celsius, each created once with its converter.
 */
using SmartGas.Helpers;
using SmartGas.Properties;
using System;

namespace SmartGas.Objects
{
    [Serializable]
    public class DiagnosticsObjGroup : StdObjListGroup
    {
        public override string Name
        {
            get { return Resources.Diagnostyki; }
        }

        public override string Description
        {
            get { return this.Name; }
        }

        public override string Image { get { return "sgdiag"; } }

        public ObjVal<byte> BATTERY_LEVEL { get; private set; }
        public ObjVal<sbyte> TEMPERATURE { get; private set; }

        public DiagnosticsObjGroup(IObjDefinitions nameService)
        {
            BATTERY_LEVEL = new ObjVal<byte>(
                0, nameService, 263, new ByteDataBinary(), null, null, "[%]");
            // Temperature is a signed byte spanning -128 to 127, while battery level is an
            // unsigned byte from 0 to 255.
            TEMPERATURE = new ObjVal<sbyte>(0, nameService, 264, new SByteDataBinary(), null, null, "[°C]");
        }
    }
}
