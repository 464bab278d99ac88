/*
 * Contract for a single call that yields an ObjTabReturnData response.
 */
namespace SmartGas.Archive
{
    public interface IPrepareData
    {
        ObjTabReturnData GetResponse();
    }
}
