/*
 * Disposable store that saves one PulseData per call.
 */
using System;

namespace PulseDataAnalyzer
{
    public interface IPulseDataStorage:IDisposable
    {
        void Save(PulseData pData);
    }
}
