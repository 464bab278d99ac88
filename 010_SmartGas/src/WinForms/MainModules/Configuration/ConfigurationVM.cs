/*
 * Wraps a CRS04Model and a CfgSrv built over it, so a form can read and write the model's objects
 * through the service, count and save the writable changed ones to a file, and load values back
 * from a .crs04 or other file. Get and Send go through the service, while the count and save
 * members filter model.Objects directly by CanWrite and HasChanged. ReadFromFile turns a file into
 * requests and hands them, with the model's objects, to CRS04ConfigFile.Load.
 */
using SmartGas.Objects;
using System;
using System.Linq;
using SmartGas.WinForms.MainModules.Configuration.Counters;

namespace SmartGas.WinForms.MainModules.Configuration
{
    public class ConfigurationVM : EvmeLix.NotificationBase
    {
        private SmartGasBase sG;
        CRS04Model model = null;
        Configuration.Security.CfgSrv configService;

        /// <summary>
        /// Uses the same CanWrite-and-HasChanged filter as ElementsToSave, so the count matches the
        /// length of that array.
        /// </summary>
        public int CountElementsToSend()
        {
            return model.Objects.Where(z => z.CanWrite && z.HasChanged).Count();
        }
        public ConfigurationVM(SmartGasBase sg)
        {
            this.sG = sg;
            model = new CRS04Model("CRS-04", sG);
            // The service is given the model as its single group, so Get and Send act on the same
            // objects that Model exposes.
            configService = new WinForms.MainModules.Configuration.Security.CfgSrv(sg, new WinForms.MainModules.Configuration.Security.CGroup[] { this.model });
        }

        public WinForms.MainModules.Configuration.Security.CfgSrv ConfigService
        {
            get
            {
                return configService;
            }

        }

        public Configuration.Counters.CRS04Model Model
        {
            get
            {
                return model;
            }

        }

        /// <summary>
        /// Fetches through the service, then resets ForceHasChanged on every model object, so a
        /// forced change flag does not outlive a read.
        /// </summary>
        public Obj[] Get()
        {
            var rv = configService.Get();
            foreach (var t in model.Objects)
            {
                if (t.ForceHasChanged) t.ForceHasChanged = false;

            }
            return rv;
        }

        public void Send()
        {
            configService.Put(null);
        }

        public Obj[] ElementsToSave
        {
            get
            {
                return model.Objects.Where(z => z.CanWrite && z.HasChanged).ToArray();
            }
        }

        public bool CanSaveParamsToFile
        {
            get
            {
                // Each access of ElementsToSave runs the filter again and builds a new array that
                // is never null, so this is true only when at least one writable object has
                // changed.
                return ElementsToSave != null && ElementsToSave.Length > 0;
            }
        }

        public void SaveParamsToFile(string fileName)
        {
            // The archive is built in memory and written in one call, which creates the file or
            // replaces an existing one.
            using (System.IO.MemoryStream sm = new System.IO.MemoryStream())
            {
                SmartGas.Configuration.ZipConfiguration zz = new SmartGas.Configuration.ZipConfiguration();
                zz.Generate(ElementsToSave, sm);
                System.IO.File.WriteAllBytes(fileName, sm.ToArray());
            }
        }

        public bool CanSaveAllParamsToFile
        {
            get
            {
                return model.Objects != null && model.Objects.Length > 0;
            }
        }

        public void SaveAllParamsToFile(string fileName)
        {
            using (System.IO.MemoryStream sm = new System.IO.MemoryStream())
            {
                SmartGas.Configuration.ZipConfiguration zz = new SmartGas.Configuration.ZipConfiguration();
                zz.Generate(model.Objects, sm);
                System.IO.File.WriteAllBytes(fileName, sm.ToArray());
            }
        }

        /// <summary>
        /// The extension test lowercases the name, so .CRS04 and .crs04 both take the CRS04 loader,
        /// and every other extension is read as CSV. A null or empty request set leaves the model
        /// untouched.
        /// </summary>
        public void ReadFromFile(string fileName, bool markAllAsChanged=false)
        {

            IObjBase[] requests = null;
            if (System.IO.Path.GetExtension(fileName.ToLower()) == @".crs04")
            {
                EvmeLix.Crs04FileService loader = new EvmeLix.Crs04FileService();
                requests = EvmeLix.CRS04ConfigFile.GetReqests(loader.Read(fileName).Data, sG.ObjSet);
            }
            else
            {

                requests = new SmartGasSender.RequestLoaderCSV(sG.ObjSet).LoadRequests(fileName);
            }
            if (requests != null && requests.Length > 0)
            {
                EvmeLix.CRS04ConfigFile.Load(sG.ObjSet, requests, this.model.Objects, markAllAsChanged);
            }
        }

    }
}
