/*
 * One call that prepares a put request or handles a get request, chosen by isGet.
 */
namespace SmartGas.Objects
{
    public interface IBinaryDataRequest
    {
        IObjBase PreaparePutRqstOrHandleGetRqst(bool isGet, ushort id, byte[] data);
    }
}
