/*
 * Saves a template as XML and loads such files back. The XML has a "template" root with devType
 * and name attributes, and one "item" per decoded value that holds the parameter name in "dp" and
 * the value as text. Saving takes its values from DPValues2. Loading resolves the parameter table
 * from the caller's device type and version, then re-encodes each item's text into raw data for
 * DPValues. The Stream and path overloads of each method differ only in where the XML goes or
 * comes from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvmeLix;
using System.Xml;
using System.IO;
using System.Globalization;

namespace ObraLix
{
    public class DPElementsTempleteRepo : IDPElementsTemplateRepository
    {
        public void SaveTemplate(DPElementsTemplate template, string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            // A new document has no element yet, so root is null and InsertBefore appends the
            // declaration. This has to happen before the template element is added so that the
            // declaration ends up first.
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(xmldecl, root);

            XmlElement workPlace = doc.CreateElement(string.Empty, "template", string.Empty);
            workPlace.SetAttribute("devType", template.DeviceType);
            workPlace.SetAttribute("name", template.Name);
            doc.AppendChild(workPlace);

            // DPValues2 decodes through the template's table, so a template without one writes an
            // empty template element.
            foreach (var item in template.DPValues2)
            {
                XmlElement el = doc.CreateElement(string.Empty, "item", string.Empty);
                // Items are keyed by parameter Name, not index, and loading matches on Name. A
                // file therefore loads into any table that has parameters of the same names.
                el.SetAttribute("dp", item.DPParam.Name.ToString());
                // Values are written with pl-PL formatting, matching how loading parses them.
                XmlText txt = doc.CreateTextNode(Convert.ToString(item.Value, new CultureInfo("pl-PL")));
                el.AppendChild(txt);
                workPlace.AppendChild(el);
            }

            doc.Save(path);
        }

        public void SaveTemplate(DPElementsTemplate template, System.IO.Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(xmldecl, root);

            XmlElement workPlace = doc.CreateElement(string.Empty, "template", string.Empty);
            workPlace.SetAttribute("devType", template.DeviceType);
            workPlace.SetAttribute("name", template.Name);
            doc.AppendChild(workPlace);

            foreach (var item in template.DPValues2)
            {
                XmlElement el = doc.CreateElement(string.Empty, "item", string.Empty);
                el.SetAttribute("dp", item.DPParam.Name.ToString());
                XmlText txt = doc.CreateTextNode(Convert.ToString(item.Value, new CultureInfo("pl-PL")));
                el.AppendChild(txt);
                workPlace.AppendChild(el);
            }

            doc.Save(stream);
        }

        /// <summary>
        /// Searches dir and every subdirectory for .xml files and loads each one against the same
        /// devType and dpVer. LoadTemplate gives null only when no table exists for them, and an
        /// exception from any file ends the whole scan.
        /// </summary>
        public List<DPElementsTemplate> GetAllTemplates(string dir, string devType, string dpVer, IDeviceStructsHelpers ds)
        {
            List<DPElementsTemplate> retVal = new List<DPElementsTemplate>();
            foreach (var file in Directory.GetFiles(dir, "*.xml", SearchOption.AllDirectories))
            {
                var el = LoadTemplate(file, devType, dpVer, ds);
                if (el != null)
                {
                    retVal.Add(el);
                }
            }
            return retVal;
        }

        public DPElementsTemplate LoadTemplate(Stream stream, string devType, string dpVer, IDeviceStructsHelpers ds)
        {
            XmlDocument xdoc = new XmlDocument();
            // With no resolver, the loader does not fetch external DTDs or entities that a file
            // refers to.
            xdoc.XmlResolver = null;
            xdoc.Load(stream);
            // The root's devType attribute is not read, because the template takes the caller's
            // devType. The root must carry a name attribute.
            var name = xdoc.DocumentElement.Attributes["name"].Value;
            var properVersion = ds.GetProperTable(devType, dpVer);
            var properTabPath = properVersion != null ? properVersion.DPTable : null;
            if (properTabPath != null)
            {
                var node = xdoc.DocumentElement.ChildNodes;
                List<DataToSend> writeList = new List<DataToSend>();
                foreach (var item in node)
                {
                    // Whitespace, comments and other non-element children are skipped.
                    if (item is XmlElement)
                    {
                        var dpName = (item as XmlNode).Attributes["dp"].Value;
                        var dataString = (item as XmlNode).InnerText;
                        // A fresh writer per item keeps RawData to that one value. RawData is
                        // taken inside the using block, before the writer is disposed.
                        using (IGazModemWriter writer = EvmeLix.Factories.GazModemReaderWriterFactory.CreateGazModemWriter())
                        {
                            // Items whose dp name has no row in the table are dropped without
                            // error.
                            var importProperItem = properTabPath.FirstOrDefault(d => d.Name == dpName);
                            if (importProperItem != null)
                            {
                                // Uses the culture SaveTemplate writes with, where 12.5 is written
                                // as "12,5", so the two sides must change together.
                                writer.WriteValue(importProperItem.ValueCode, dataString, new CultureInfo("pl-PL"));
                                writeList.Add(new DataToSend(importProperItem.Index, writer.RawData));
                            }
                        }
                    }
                }
                // GetProperTable is called again and its result kept, so that DPValues2 can decode
                // the values later.
                return new DPElementsTemplate(name, devType, dpVer, ds.GetProperTable(devType, dpVer), writeList);
            }
            return null;
        }

        public DPElementsTemplate LoadTemplate(string path, string devType, string dpVer, IDeviceStructsHelpers ds)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            xdoc.Load(path);
            var name = xdoc.DocumentElement.Attributes["name"].Value;
            var properVersion = ds.GetProperTable(devType, dpVer);
            var properTabPath = properVersion != null ? properVersion.DPTable : null;
            if (properTabPath != null)
            {
                var node = xdoc.DocumentElement.ChildNodes;
                List<DataToSend> writeList = new List<DataToSend>();
                foreach (var item in node)
                {
                    if (item is XmlElement)
                    {
                        var dpName = (item as XmlNode).Attributes["dp"].Value;
                        var dataString = (item as XmlNode).InnerText;
                        using (IGazModemWriter writer = EvmeLix.Factories.GazModemReaderWriterFactory.CreateGazModemWriter())
                        {
                            var importProperItem = properTabPath.FirstOrDefault(d => d.Name == dpName);
                            if (importProperItem != null)
                            {
                                writer.WriteValue(importProperItem.ValueCode, dataString, new CultureInfo("pl-PL"));
                                writeList.Add(new DataToSend(importProperItem.Index, writer.RawData));
                            }
                        }
                    }
                }
                return new DPElementsTemplate(name, devType, dpVer, ds.GetProperTable(devType, dpVer), writeList);
            }
            return null;
        }
    }
}
