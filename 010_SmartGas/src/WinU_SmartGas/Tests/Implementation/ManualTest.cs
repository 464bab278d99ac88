/*
 * A test with no automatic check: Start blocks until StopEvent is signalled, then returns the code
 * SetResult stored last. SetResult also assigns Result at once, so listeners see the code before
 * the wait ends. If SetResult is never called, Start returns the enum's default value.
 */
using SmartGas;
using SmartGas.Tests;
using SmartGas.WinForms.HelpersUC.Base;

namespace WinU_SmartGas.Tests.Implementation
{
    public class ManualTest : TestModel
    {
        TestResultCode resultToSet;
        public ManualTest(SmartGasBase sBase, int id, string name, string desc, TestConfiguration config = null) : base(sBase, id, name, desc, config)
        {

        }

        public void SetResult(TestResultCode resultCode)
        {
            resultToSet = resultCode;
            Result = resultToSet;
        }

        protected override TestResultCode Start()
        {
            logger.Log(NLog.LogLevel.Info, "Oczekiwanie na ręczne zakończenie testu");
            // Waits with no timeout, so this thread stays blocked until something signals
            // StopEvent.
            _sg.StopEvent.WaitOne();
            logger.Log(NLog.LogLevel.Info, "Użytkownik zakończył test");
            return resultToSet;
        }
    }
}
