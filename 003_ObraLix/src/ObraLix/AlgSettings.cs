using DORRENIX;

namespace ObraLix {
    /// <summary>
    /// Klasa zawierająca ustawienia algorytmu
    /// </summary>
    public class AlgSettings {
        private NORTEDOR03GasComponentsModel1045 mdl;

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="model">Model konfiguracji</param>
        public AlgSettings(NORTEDOR03GasComponentsModel1045 model) {
            // Takes the snapshot immediately, so Restore is valid even if Save is never called
            // explicitly.
            mdl = model;
            Save();
        }

        /// <summary>
        /// Zapisuje obecną konfigurację do klasy
        /// </summary>
        public void Save() {
            MoleVolume = mdl.Cfg1.Value;
            CompositionParameters = mdl.Cfg2.Value;
            // Sized to the number of active components at save time; Restore indexes this array by
            // the count at restore time, so the active set must not grow in between.
            GasComposition = new float[mdl.GasComposition.ActiveGasComponents.Length];
            for (int i = 0; i < mdl.GasComposition.ActiveGasComponents.Length; i++)
                GasComposition[i] = mdl.GasComposition.ActiveGasComponents[i].Value;
            GasParameters = new float[mdl.ParamElements.Length];
            for (int i = 0; i < mdl.ParamElements.Length; i++)
                GasParameters[i] = System.Convert.ToSingle(mdl.ParamElements[i].ValueB);
        }

        /// <summary>
        /// Przywraca konfigurację z klasy
        /// </summary>
        /// <param name="dontChangeCfg2">Czy nie przywracać Cfg2</param>
        public void Restore(bool dontChangeCfg2) {
            mdl.Cfg1.Value = MoleVolume;
            // When true, the composition/parameters mode on the model keeps its current value and
            // only the stored values are written back.
            if (!dontChangeCfg2) {
                mdl.Cfg2.Value = CompositionParameters;
            }
            // Zeroes gas values before restoring the saved ones, so components outside the active
            // set do not keep stale values.
            mdl.GasComposition.ZeroGasValues(true);
            for (int i = 0; i < mdl.GasComposition.ActiveGasComponents.Length; i++)
                mdl.GasComposition.ActiveGasComponents[i].Value = GasComposition[i];
            // Assumes ParamElements has the same length as at save time; a longer array throws
            // IndexOutOfRangeException.
            for (int i = 0; i < mdl.ParamElements.Length; i++)
                mdl.ParamElements[i].ValueB = GasParameters[i];
        }

        /// <summary>
        /// Konfiguracja Mole/Volume
        /// </summary>
        public Cfg1 MoleVolume { get; set; }

        /// <summary>
        /// Konfiguracja Composition/Paramters
        /// </summary>
        public Cfg2 CompositionParameters { get; set; }

        /// <summary>
        /// Procenty komponentów
        /// </summary>
        float[] GasComposition { get; set; }

        /// <summary>
        /// Parametry gazu
        /// </summary>
        float[] GasParameters { get; set; }
    }
}
