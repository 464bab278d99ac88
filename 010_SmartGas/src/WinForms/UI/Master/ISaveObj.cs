/*
 * Saves objects to a file path, with overloads for tables, composite objects and table
 * permissions.
 */
using System;
using SmartGas.Objects;

namespace SmartGas.WinForms.UI.Master
{
    public interface ISaveObj
    {
        void Save(String path);
        void SaveComplexObj(ObjTabList table, String path);
        void SaveComplexObj(IObjDataComposite CompositObj, String path);
        void SavePermissionObj(ObjTabList table, String path);
    }
}
