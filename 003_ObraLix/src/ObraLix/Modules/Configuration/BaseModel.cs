using System.Linq;

namespace ObraLix.Modules.Configuration {
    /// <summary>
    /// Bazowa klasa modeli dla konfiguracji i synchronizacji
    /// </summary>
    public class BaseModel : IConfigurationPart, ObraLix.Modules.Configuration.Base.IDeviceConfiguration {
        private bool onlyDuplicate;

        /// <summary>
        /// Elementy konfiguracji
        /// </summary>
        public ConfigElementBase[] Configuration { get; private set; }

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="cfgEls">Dane do konfiguracji</param>
        /// <param name="name">Nazwa w menu</param>
        /// <param name="onlyForSimpleDuplicate">Czy tylko zduplikować ustawienia</param>
        public BaseModel(ConfigElementBase[] cfgEls, string name, bool onlyForSimpleDuplicate = false) {
            // When set, the model exposes its elements but reports nothing to read or write, so it
            // only carries settings for duplication.
            onlyDuplicate = onlyForSimpleDuplicate;
            this.Name = name;
            Configuration = cfgEls;
        }

        /// <summary>
        /// Nazwa w menu
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Opis konfiguracji
        /// </summary>
        public virtual string Description { get {
                // By default the description is the menu name; subclasses may override it.
                return Name;
            } }

        /// <summary>
        /// Dane do odczytania
        /// </summary>
        public ConfigElementBase[] ItemsToRead {
            get {
                if (onlyDuplicate) {
                    // A new empty array each time, never null, so callers can iterate without
                    // checks.
                    return new ConfigElementBase[0];
                }
                // Returns a copy, so callers changing the array do not alter Configuration.
                return Configuration.ToArray();
            }
        }

        /// <summary>
        /// Dane do zapisania
        /// </summary>
        public ConfigElementBase[] ItemsToWrite {
            get {
                if (onlyDuplicate) {
                    return new ConfigElementBase[0];
                }
                // Only elements marked modifiable are written; read-only ones are still read
                // above.
                return Configuration.Where(w => w.CanBeModified).ToArray();
            }
        }

        /// <summary>
        /// Zwraca obrazek dla konfiguracji
        /// </summary>
        public ObraLix.ImgElement Image {
            get { return ObraLix.ImgElement.Info; }
        }
    }
}
