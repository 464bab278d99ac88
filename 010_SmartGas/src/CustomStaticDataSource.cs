using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace SmartGas
{
    /// <summary>
    /// Hands a stream to ZipFile.Add, read from its start when the zip update is committed.
    /// </summary>
    public class CustomStaticDataSource : IStaticDataSource
    {
        private Stream stream;

        public Stream GetSource()
        {
            return stream;
        }

        public void SetStream(Stream inputStream)
        {
            stream = inputStream;
            stream.Position = 0;
        }
    }
}
