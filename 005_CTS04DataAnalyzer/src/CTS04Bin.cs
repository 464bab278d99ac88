/*
 * Holds a file path and a plum flag; the path's file name part is used as the factory number and
 * display text.
 */
namespace CTS04DataAnalyzer
{
    public class CTS04Bin
    {
        public override string ToString()
        {
            return FactoryNbr.ToString();
        }

        public string FactoryNbr
        {
            // Path.GetFileName returns the last path segment.
            get { return System.IO.Path.GetFileName(FullPath); }
        }

        public string FullPath { get; private set; }

        public bool IsPlum { get; private set; }

        public CTS04Bin(string fPath, bool isPlum)
        {
            IsPlum = isPlum;
            FullPath = fPath;
        }
    }
}
