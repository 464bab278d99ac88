/*
 * Sends requests and returns the response objects; disposable.
 */
using System;
using SmartGas.Objects;
using SmartGas;

namespace SmartGasSender
{
    public interface ISender : IDisposable 
    {
        Obj[] GetResponse(params IObjBase[] rqst);
    }
}
