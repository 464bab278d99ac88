/*
 * Discovers configuration types by reflection. Only the assembly declaring IDeviceConfiguration is
 * scanned, and each non-abstract implementer adds one entry per ConfigurationAttribute it carries,
 * pairing the attribute's Device with the type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObraLix.Modules.Configuration.Base;
using EvmeLix;

namespace ObraLix
{
    public class ConfigurationFinder
    {
       public Tuple<GMDeviceID, Type>[] GetAvailableConfigs()
       {
           var type = typeof(IDeviceConfiguration);
           
           List<Tuple<GMDeviceID, Type>> l = new List<Tuple<GMDeviceID, Type>>();

           foreach (Type mytype in new [] { type.Assembly }
               .SelectMany(s => s.GetLoadableTypes())
               .Where(p => type.IsAssignableFrom(p) && !p.IsAbstract))
           {
               foreach (var attribute in mytype.GetCustomAttributes(true))
               {
                   var attr = attribute as ConfigurationAttribute;

                   if (attr != null)
                   {
                       l.Add(new Tuple<GMDeviceID, Type>(attr.Device, mytype));
                   }
               }
           }

           // Types without the attribute are left out, and when none are found an empty array is
           // returned, never null.
           if (l.Count > 0)
           {
               return l.ToArray();
           }

           return new Tuple<GMDeviceID, Type>[0];
       }
    }
}
