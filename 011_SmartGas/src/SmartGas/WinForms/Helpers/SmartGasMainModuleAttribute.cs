/*
 * Attribute that describes a main module for display. Its name, description and group text are
 * resolved once, at construction, by looking up static properties on the given resource type,
 * while position, flags and image keys are stored exactly as passed.
 */
using System;

namespace SmartGas.WinForms.Helpers
{
    public class SmartGasMainModuleAttribute : Attribute
    {
        public string Name { get; private set; }

        public string Description { get; private set; }

        public int Position { get; private set; }

        public bool isWindow { get; set; }

        public bool Service { get; set; }

        public string ImageKey { get; set; }

        public string Group { get; set; }

        public string GroupImage { get; set; }

        public SmartGasMainModuleAttribute(Type tp, string groupKey, string groupImageKey, bool service, string nameKey, 
            string descKey, int pos, bool isWind = false, string imageK = "")
        {
            // A null type, or a key with no matching static property, leaves these texts null
            // rather than throwing.
            Name = ResourceHelper.GetResourceLookup(tp, nameKey);
            Description = ResourceHelper.GetResourceLookup(tp, descKey);
            Position = pos;
            isWindow = isWind;
            Service = service;
            ImageKey = imageK;
            Group = ResourceHelper.GetResourceLookup(tp, groupKey);
            GroupImage = groupImageKey;
        }
    }
}
