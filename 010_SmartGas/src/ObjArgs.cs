using System;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.PacketLayer;

namespace SmartGas
{
    /// <summary>
    /// Objects of one request.
    /// </summary>
    [Serializable]
    public class ObjBaseArgs : EventArgs
    {
        public ObjBaseArgs(DateTime timestamp, IObjBase[] objs)
        {
            Timestamp = timestamp;
            Objs = objs ?? new IObjBase[0];
        }

        public DateTime Timestamp { get; private set; }
        public IObjBase[] Objs { get; private set; }
    }

    /// <summary>
    /// One packet sent or received, with the objects it carries.
    /// </summary>
    [Serializable]
    public class ObjArgs : ObjBaseArgs
    {
        public ObjArgs(Dir direction, DateTime timestamp, IPacket packet, IObjBase[] objs)
            : base(timestamp, objs)
        {
            Direction = direction;
            Packet = packet;
        }

        public Dir Direction { get; private set; }
        public IPacket Packet { get; private set; }

        public override string ToString()
        {
            return string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}", Timestamp, Direction, Packet);
        }
    }

    public static class PacketRepoHelper
    {
        /// <summary>
        /// The packet carried by the datagrams, read back through the creator, and its objects
        /// (requests when sent, responses when received).
        /// </summary>
        public static ObjArgs GetFromDatagrmsArgs(DatagramsArgs e, PacketCreator creator, Dir dir)
        {
            IPacket packet = creator.Init(e.Data);
            return new ObjArgs(dir, e.Timestamp, packet, packet == null ? null : ParseObjs(packet.Data, dir == Dir.Received));
        }

        /// <summary>
        /// The objects that parse; parsing stops at the first that does not.
        /// </summary>
        public static IObjBase[] ParseObjs(byte[] data, bool isResponse)
        {
            var layer = new ObjectLayer(isResponse);
            try
            {
                using (var ms = new System.IO.MemoryStream(data ?? new byte[0]))
                    layer.InitBinary(ms);
            }
            catch (Exception)
            {
            }
            return layer.ObjActions;
        }
    }
}
