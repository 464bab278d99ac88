/*
 * Wraps one raw protocol object exactly as it arrived. The held object is returned both as the get
 * response and as the put request. A put replaces it and answers with an empty acknowledgment, and
 * Init or a put response also replaces it along with InitObj. ValueStr shows the payload as hex
 * when the held object carries data, while RawValue is always empty and ignores writes.
 */
using System;
using SmartGas.Common;
using EvmeLix;

namespace SmartGas.Objects
{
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
            // Feeds the request through ExecuteResponse as if it were a response, keeping its
            // value as the default.
            ExecuteResponse(request, saveNewValueAsDefault: true);
        }

        public override IObjBase PreapareGetRequest()
        {
            return new ObjMainNoData(true, Id);
        }

        /// <summary>
        /// The held frame is sent as it is.
        /// </summary>
        public override IObjBase PreaparePutRequest()
        {
            return rqst;
        }

        protected override IObjBase PreapareGetResponse(IObjBase getReq)
        {
            return rqst;
        }

        protected override IObjBase PreaparePutResponse(IObjDataBase putReq)
        {
            rqst = putReq;
            return new ObjMainNoData(false, Id);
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
                        // Any failure in the hex conversion gives an empty string, as does a held
                        // object without a data payload.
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
