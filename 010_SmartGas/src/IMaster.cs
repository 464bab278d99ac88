using System;
using System.Security.Cryptography;
using System.IO;
using SmartGas.Objects;

namespace SmartGas
{
    /// <summary>
    /// Interfejs dla klas, które inicjalizuj¹ dane
    /// pobieranie danycyh obiektu z inicjalizowanego datagramu
    /// </summary>
    public interface IMaster
    {
        /// <summary>
        /// Both overloads take the same datagram, only in a different form.
        /// </summary>
        Obj[] InitData(Stream data);
        Obj[] InitData(Byte[] data);

        /// <summary>
        /// w³asciwe pobranie obiektu po jego ID i ewentualne utworzenie obiektó niepobranego w wyniku nieobs³ugi danego obiektu
        /// </summary>
        Obj GetObj(IObjBase objBase);
    }
}
