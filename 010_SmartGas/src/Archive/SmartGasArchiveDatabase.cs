/*
 * Holds a list of ArchiveData records, created empty by the constructor and replaceable only
 * inside the class.
 */
using System.Collections.Generic;
using SmartGas.Objects;
using SmartGas.Common;

namespace SmartGas.Archive
{
    public class SmartGasArchiveDatabase
    {
        public List<ArchiveData> ArchiveDataTable{get;private set;}
        public SmartGasArchiveDatabase()
        {
            ArchiveDataTable = new List<ArchiveData>();
        }        
    }
}
