using System;

namespace EGMTester
{
    /// <summary>
    /// One write unit: Data is written to flash starting at Address.
    /// </summary>
    public class Page
    {
        /// <summary>
        /// Adres zapisania danych
        /// </summary>
        public UInt32 Address{ get; set; }
	    /// <summary>
	    /// n kolejnych bajtów danych do przetworzenia
	    /// </summary>
	    public byte[] Data { get; set; } 
    }
}
