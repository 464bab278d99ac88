using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace EvmeLix
{
    /// <summary>
    /// Key/value settings kept in an XML file: by default "name.xml" (the program's name when name is
    /// empty) in the user's application data folder; derived classes may point prefFile elsewhere.
    /// </summary>
    public class Preferences : NotificationBase
    {
        protected string prefFile;
        readonly object lockObj = new object();

        public Preferences(string name)
        {
            if (string.IsNullOrEmpty(name))
                name = Assembly.GetEntryAssembly()?.GetName().Name ?? "EvmeLix";
            prefFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name, name + ".xml");
        }

        public string get(string key, string defaultValue)
        {
            lock (lockObj)
            {
                var entry = Load().Root.Elements("entry").FirstOrDefault(e => (string)e.Attribute("key") == key);
                return entry != null ? entry.Value : defaultValue;
            }
        }

        public void set(string key, string value)
        {
            lock (lockObj)
            {
                var doc = Load();
                var entry = doc.Root.Elements("entry").FirstOrDefault(e => (string)e.Attribute("key") == key);
                if (entry == null)
                    doc.Root.Add(entry = new XElement("entry", new XAttribute("key", key)));
                entry.Value = value ?? "";
                var dir = Path.GetDirectoryName(Path.GetFullPath(prefFile));
                Directory.CreateDirectory(dir);
                doc.Save(prefFile);
            }
        }

        XDocument Load()
        {
            return File.Exists(prefFile) ? XDocument.Load(prefFile) : new XDocument(new XElement("preferences"));
        }
    }
}
