using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SmartGas.Objects;

namespace SmartGas
{
    /// <summary>
    /// Reads responses into the objects of a set: each response is executed on the object with
    /// its id, or on a new ObjTst when the set has none.
    /// </summary>
    public class MasterSmartGasStandardOBJs : IMaster
    {
        readonly ObjectLayer responses;
        readonly IStdObjList objSet;

        public MasterSmartGasStandardOBJs(ObjectLayer respLayer, IStdObjList set)
        {
            responses = respLayer;
            objSet = set;
        }

        public Obj[] InitData(Stream data)
        {
            IObjBase[] parsed;
            lock (responses)
            {
                try
                {
                    responses.InitBinary(data);
                }
                catch (Exception ex)
                {
                    // The objects read before the one that failed are still used.
                    logger.Warn(ex.Message);
                }
                parsed = responses.ObjActions;
            }
            var result = new List<Obj>();
            foreach (IObjBase resp in parsed)
            {
                Obj obj = GetObj(resp);
                if (!(obj is ObjTst))
                    obj.ExecuteResponse(resp);
                result.Add(obj);
            }
            return result.ToArray();
        }

        public Obj[] InitData(byte[] data)
        {
            using (var ms = new MemoryStream(data))
                return InitData(ms);
        }

        public Obj GetObj(IObjBase objBase)
        {
            Obj obj = objSet.GetAllObj().FirstOrDefault(o => o.Id == objBase.Header.Id);
            return obj ?? new ObjTst(objBase, null);
        }

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}

namespace SmartGas
{
    /// <summary>
    /// Decodes the objects of one packet for viewing: each is read into a copy of the set's object
    /// with its id (or into an ObjTst), so the set itself keeps its values.
    /// </summary>
    public class MasterSmartGas : MasterSmartGasStandardOBJs
    {
        readonly bool copyObjects;

        public MasterSmartGas(ObjectLayer layer, IStdObjList set, bool isSlave, bool copyObjects)
            : base(layer, set)
        {
            IsSlave = isSlave;
            this.copyObjects = copyObjects;
        }

        public bool IsSlave { get; private set; }

        public new Obj GetObj(IObjBase objBase)
        {
            Obj obj = base.GetObj(objBase);
            if (obj is ObjTst)
                return obj;
            if (copyObjects)
                obj = EvmeLix.SerializerHelpers.DeepClone(obj);
            // A request without a body (a get) carries no value to show.
            if (objBase is IObjDataBase || objBase is IObjError)
                obj.ExecuteResponse(objBase, false);
            return obj;
        }
    }
}
