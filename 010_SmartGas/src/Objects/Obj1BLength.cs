/*
 * Wraps a get/put flag, object id and raw bytes into an ObjMainData message holding an
 * ObjDataVar1B body.
 */
using SmartGas.Helpers;
namespace SmartGas.Objects
{
    [System.Serializable]
    public class Obj1BLength : IBinaryDataRequest
    {
        public IObjBase PreaparePutRqstOrHandleGetRqst(bool isGet, ushort id, byte[] data)
        {
            return new ObjMainData<ObjDataVar1B>(new ObjHeader(isGet, id), new ObjDataVar1B(data));
        }
    }
}
