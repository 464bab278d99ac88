/*
 * Builds a text description for an object, using the related objects passed with it.
 */
using SmartGas.Objects;

namespace SmartGas.Layers.Objects.StdList.Helpers
{
    public interface IObjDescriptionService
    {
        string GetDescription(Obj obj, Obj[] objectsRelated);
    }
}
