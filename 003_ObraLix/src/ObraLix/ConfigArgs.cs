/*
 * Cancelable event arguments carrying an array of configuration elements that is fixed at
 * construction.
 */
using System.ComponentModel;

namespace ObraLix
{
    public class ConfigArgs : CancelEventArgs
    {
        public ConfigArgs(ConfigElementBase[] cfg)
        {
            Configuration = cfg;
        }

        public ConfigElementBase[] Configuration { get; private set; }
    }
}
