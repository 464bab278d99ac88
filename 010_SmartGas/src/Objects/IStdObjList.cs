/*
 * Gives the standard object list either as groups or as one array of Obj.
 */
namespace SmartGas.Objects
{
    public interface IStdObjList
    {
        StdObjListGroup[] GetAll();
        Obj[] GetAllObj();
    }
}
