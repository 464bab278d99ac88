/*
 * Builds test steps that each send one request: CreateTest wraps a request and a specification of
 * the expected response into a TestStepFunc, and that step's delegate sends the request, checks
 * the reply and turns the outcome into a TestResultCode.
 */
using System.Collections.Generic;
using System.Linq;
using NLog;
using SmartGas.Objects;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests.Base
{
    public class TestPlanSCHEMA
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        public TestStep CreateTest(SmartGasBase sg, ushort id, string name, string desc, TestConfiguration cfg, IObjBase rqst, EvmeLix.ISpecification<Obj> response)
        {
            return new TestStepFunc(sg,
                                    id,
                                    name,
                                    desc,
                                    cfg,
                                    sb =>
                                    {
                                        // The request is sent on its own, wrapped in an array with
                                        // one element.
                                        Obj[] reads = sg.SmartGasSender.GetResponse(new List<IObjBase> {rqst}.ToArray());

                                        if (reads != null)
                                        {
                                            // A reply is judged by the specification only when
                                            // exactly one comes back; any other count is logged
                                            // and falls through.
                                            if (reads.Length == 1)
                                                return response.IsSatisfiedBy(reads.First()) ? TestResultCode.Success : TestResultCode.Failed;
                                            else
                                                logger.Log(LogLevel.Error, "Otrzymano więcej niż jedną odpowiedź");
                                        }

                                        // WaitOne(0) checks the stop event without blocking: when
                                        // the event is set, a missing or unusable reply gives
                                        // Aborted instead of Failed.
                                        return sb.StopEvent.WaitOne(0) ? TestResultCode.Aborted : TestResultCode.Failed;
                                    }
                                   );
        }
    }
}
