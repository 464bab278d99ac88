using System.IO;

namespace SmartGas.Common
{
    /// <summary>
    /// Interfejs dla klas, ktore maja byc serializowane w formie binarnej
    /// </summary>
    public interface IBinary
    {
        bool InitBinary(Stream inData);
        byte[] GetBinary();
    }
}
