using System;
using SmartGas.Common;
using EvmeLix;

namespace SmartGas.Objects
{
    /// <summary>
    /// Holds a raw frame for an id with no typed definition; the value is shown as hex and RawValue
    /// is always empty.
    /// </summary>
    [Serializable]
    public class ObjTst : Obj
    {
        IObjBase rqst;

        public override string Unit
        {
            get
            {
                return null;
            }
        }

        public ObjTst(IObjBase request, IObjDefinitions definitions)
            : base(definitions, request.Header.Id, "")
        {
            rqst = request;
            InitObj = rqst;
            // Runs the get-response path so the base class handles the frame as a received value,
            // which routes back into Init.
            ExecuteResponse(request, isMessIsGet: true);
        }

        protected override void Init(IObjDataBase getResponse)
        {
            rqst = getResponse;
            InitObj = rqst;
        }

        public override string ToString()
        {
            return rqst.ToString();
        }

        public override string ValueStr
        {
            get
            {
                if (rqst is IObjDataBase)
                {
                    string retS;
                    try
                    {
                        retS = HexHelpers.GetBytesToString((rqst as IObjDataBase).ValueData);
                    }
                    catch (Exception)
                    {
                        retS = "";
                    }

                    return retS;
                }
                return "";
            }
            set { }
        }

        protected override void InitPutResponse(IObjBase putResponse)
        {
            rqst = putResponse;
            InitObj = rqst;
        }

        public override byte[] RawValue
        {
            get
            {
                return new byte[0];
            }
            set
            {
                
            }
        }
    }
}
