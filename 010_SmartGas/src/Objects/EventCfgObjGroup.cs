/*
 * Holds where and how events are sent: the link mode, a phone number, an IP address and UDP and
 * TCP ports, each created once with its converter.
 */
using SmartGas.Helpers;
using SmartGas.Properties;
using System;
using System.Net;

namespace SmartGas.Objects
{
    [Serializable]
    public class EventCfgObjGroup : StdObjListGroup
    {
        public override string Name
        {
            get { return Resources.KonfiguracjaZdarzeń; }
        }

        public override string Description
        {
            get { return this.Name; }
        }

        public override string Image { get { return "sgevents"; } }

        public ObjVal<EventLink> EVENT_LINK { get; private set; }
        public ObjVal<string> EVENT_PHONE { get; private set; }
        public ObjVal<IPAddress> EVENT_IP { get; private set; }
        public ObjVal<UInt16> EVENT_UDP_PORT { get; private set; }
        public ObjVal<UInt16> EVENT_TCP_PORT { get; private set; }

        public EventCfgObjGroup(IObjDefinitions nameService)
        {
            // The link mode is built with EventLink.Forbidden.
            EVENT_LINK = new ObjVal<EventLink>(EventLink.Forbidden, nameService, 268, new EnumDataBinary<EventLink>());
            // The phone number starts as an empty string and is handled by BCDPhoneNumber with the
            // arguments given here.
            EVENT_PHONE = new ObjVal<string>(String.Empty, nameService, 1295, new BCDPhoneNumber("48", true));
            EVENT_IP = new ObjVal<IPAddress>(IPAddress.Parse("0.0.0.0"), nameService, 1053, new IPDataBinary());
            // Both ports use big-endian UInt16 converters, so each ranges from 0 to 65535.
            EVENT_UDP_PORT = new ObjVal<UInt16>(0, nameService, 533, new UInt16DataBinary(littleEndian: false));
            EVENT_TCP_PORT = new ObjVal<UInt16>(0, nameService, 534, new UInt16DataBinary(littleEndian: false));
        }
    }
}
