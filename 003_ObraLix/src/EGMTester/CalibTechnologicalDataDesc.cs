/*
 * Exposes the fields of a CALIB_Technological value as editable string properties, grouped by
 * ComponentModel category attributes. Each getter formats a field with ToString and each setter
 * parses the text back into that same field, so edits go into the wrapped value and nowhere else.
 */
using System;
using System.Text;


namespace EGMTester
{ 
    public class CalibTechnologicalDataDesc : ICalibDesc
    {                
        /// <summary>
        /// Wrapped calibration value that every property reads from and writes to.
        /// </summary>
        private CALIB_Technological data;
        public CalibTechnologicalDataDesc(CALIB_Technological data) 
        {
            this.data = data;        
        }

        /// <summary>
        /// Read-only: with no setter, Status cannot be changed through this wrapper.
        /// </summary>
        public string Status 
        {
            get 
            { 
                return data.Status.ToString(); 
            }
        }

        /// <summary>
        /// Getter and setter both use the current culture, so text such as "1,5" formatted under
        /// one culture parses back to the same number only under a matching culture.
        /// </summary>
        [System.ComponentModel.Category("RTC")]   
        public string fo
        {
            get 
            { 
               return data.fcal.ToString(); 
            }
            set
            {
                // float.Parse throws FormatException on text such as "abc"; the field then keeps
                // its previous value and the exception reaches the caller.
                data.fcal = float.Parse(value);
            }
        }


        [System.ComponentModel.Category("RTC")]
        public string To
        {
            get 
            { 
               return data.Tcal.ToString(); 
            }
            set
            {
                data.Tcal = float.Parse(value);
            }
        }


        [System.ComponentModel.Category("RTC")]
        public string K
        {
            get 
            { 
               return data.K.ToString(); 
            }
            set
            {
                data.K = float.Parse(value);
            }
        }


        [System.ComponentModel.Category("RTC")]
        public string TambOffset
        {
            get 
            { 
               return data.TambOffset.ToString(); 
            }
            set
            {
                data.TambOffset = float.Parse(value);
            }
        }


        [System.ComponentModel.Category("RTC")]
        public string EquCoefA
        {
            get 
            { 
               return data.EquCoefA.ToString(); 
            }
            set
            {
                data.EquCoefA = float.Parse(value);
            }
        }


        [System.ComponentModel.Category("RTC")]
        public string EquCoefB
        {
            get 
            { 
               return data.EquCoefB.ToString(); 
            }
            set
            {
                data.EquCoefB = float.Parse(value);
            }
        }


        [System.ComponentModel.Category("RTC")]
        public string EquCoefC
        {
            get 
            { 
               return data.EquCoefC.ToString(); 
            }
            set
            {
                data.EquCoefC = float.Parse(value);
            }
        }

        /// <summary>
        /// Unlike the float properties, a bad value here never throws out of the setter.
        /// </summary>
        [System.ComponentModel.Category("ExtBoardType")]
        [System.ComponentModel.Description("Plyta rozszerzen: 0-Brak, 1-4_20mA, 2-Encoder, 3-RSGaz, 4-MBus")]
        public string ExtBoardType
        {
            get
            {
                return data.ExtensionsType.ToString();
            }
            set
            {
                try
                {
                    // Enum.Parse accepts a member name or numeric text such as "2"; an unknown
                    // name or null throws, the catch swallows it, and ExtensionsType stays
                    // unchanged.
                    data.ExtensionsType = (eeSwitch)Enum.Parse(typeof(eeSwitch), value);
                }
                catch (Exception) { }
            }
        }        
    }
}
