/*
 * Runs a test as an ordered sequence of TestStep objects, stopping at the first step that does not
 * succeed or when the stop event is set. ClearTest resets both the test and each of its steps.
 * GetData and SetData carry the steps' own records inside the parent's ExtraData by serializing
 * them through a TestDataRepoStream over a MemoryStream; on load, records are matched back to
 * steps by Id.
 */
using System.IO;
using System.Linq;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests
{
    public class TestModelSteps : TestModel
    {
        private TestStep[] stepsToDo;

        public TestStep[] Steps => stepsToDo;

        public override void ClearTest()
        {
            base.ClearTest();
            foreach (var s in Steps)
            {
                s.ClearTest();
            }
        }

        public TestModelSteps(SmartGasBase sBase, int id, string name, string desc, TestStep[] steps, TestConfiguration config = null) : base(sBase, id, name, desc, config)
        {
            this.stepsToDo = steps;
        }

        public override TestData GetData()
        {
            var res = base.GetData();
            var ms = new MemoryStream();
            var repo = new TestDataRepoStream(ms);

            // Records are saved by Id, so two steps sharing an Id would leave only the later
            // step's record in ExtraData.
            repo.Save(Steps.Select(w => w.GetData()).ToArray());
            res.ExtraData = ms.ToArray();
            ms.Dispose();

            return res;
        }

        public override bool SetData(TestData tData)
        {
            if (base.SetData(tData))
            {
                var ms = new MemoryStream(tData.ExtraData);
                var repo = new TestDataRepoStream(ms);
                TestData[] res = repo.GetAll();
                foreach (var s in stepsToDo)
                {
                    // A step with no stored record receives null from FirstOrDefault.
                    s.SetData(res.FirstOrDefault(w => w.Id == s.Id));
                }
                ms.Dispose();
            }
            return false;
        }

        protected override TestResultCode Start()
        {
            if (stepsToDo != null && stepsToDo.Length > 0)
            {
                int c = 1;
                foreach (var step in stepsToDo)
                {
                    // A zero timeout polls the event without blocking, so a stop request takes
                    // effect only between steps, not inside a running one.
                    if (_sg.StopEvent.WaitOne(0, false))
                    {
                        logger.Log(NLog.LogLevel.Warn, $"Test przerwany przez użytkownika");
                        return TestResultCode.Aborted;
                    }

                    logger.Log(NLog.LogLevel.Info, $"Rozpoczęcie kroku: {c.ToString()}/{stepsToDo.Length} {step.Name}");

                    TestResultCode res = step.Execute();

                    logger.Log(NLog.LogLevel.Info, $"Zakończenie kroku: {c.ToString()} = {res.ToString()}");
                    c++;
                    // Any non-Success code, including Aborted or None, ends the sequence and
                    // becomes the whole test's result.
                    if (res != TestResultCode.Success)
                    {
                        logger.Log(NLog.LogLevel.Warn, $"Test przerwany, ponieważ pośredni krok nie zakończył się sukcesem");
                        return res;
                    }
                }

                return TestResultCode.Success;
            }
            // A null or empty step list reports None rather than Success.
            return TestResultCode.None;
        }
    }
}
