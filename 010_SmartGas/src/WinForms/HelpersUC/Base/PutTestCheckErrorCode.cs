/*
 * Sends PUT requests setting each listed object to a given value and checks that each returned
 * operation code equals the expected error code. All requests go out in one GetResponse call, and
 * the response is checked item by item, stopping at the first mismatch or when a stop is
 * requested.
 */
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.WinForms.HelpersUC.Base
{
    // Test weryfikjący kod odpowiedzi zwróconej po ustawieniu wartości obiektu na zadaną
    // ObjVal - tablica obiektów, które mają zostać sprawdzone
    // sBase - połączene
    // id i desc - tak jak powyżej
    public class PutTestCheckErrorCode : TestModel
    {
        /// <summary>
        /// Each triple is an object, the value to write and the code expected back for that write.
        /// </summary>
        Tuple<Obj, string, ObjErrorCode>[] objValsToTest;

        public PutTestCheckErrorCode(Tuple<Obj, string, ObjErrorCode>[] objVal, SmartGasBase sBase, int id, string name, string desc, TestConfiguration config = null)
            : base(sBase, id, name, desc, config)
        {
            objValsToTest = objVal;
        }

        protected override TestResultCode Start()
        {
            List<IObjBase> objs = new List<IObjBase>();
            foreach (var item in objValsToTest)
            {
                item.Item1.ValueStr = item.Item2;
                objs.Add(item.Item1.PreaparePutRequest());
            }
            logger.Log(NLog.LogLevel.Info, string.Format("Wysyłanie zleceń PUT ustawiających wartości: {0}", string.Join(";", objValsToTest.Select(w => w.Item1.Id.ToString("x3") + " " + w.Item1.Name + "=" + w.Item2).ToArray())));
            var ret = _sg.SmartGasSender.GetResponse(objs.ToArray());
            if (ret != null)
            {
                logger.Log(NLog.LogLevel.Info, string.Format("Otrzymana odpowiedź: {0}", string.Join(";", ret.Select(w => w.Id.ToString("x3") + " " + w.Name + "=" + w.LastOperation).ToArray())));
                // i pairs the n-th response item with the n-th triple, so the response must come
                // back in the order the requests were built; e.g. the second returned item is
                // checked against objValsToTest[1].
                int i = 0;
                foreach (var item in ret)
                {
                    // A zero timeout polls StopEvent without blocking; TestModel.Abort sets it,
                    // and the test then ends as Aborted.
                    if (_sg.StopEvent.WaitOne(0, false))
                    {
                        logger.Log(NLog.LogLevel.Error, "Operacja przerwana przez użytkownika");
                        return TestResultCode.Aborted;
                    }
                    var value = objValsToTest[i++];
                    if (value != null && value.Item3 != item.LastOperation)
                    {
                        logger.Log(NLog.LogLevel.Error, string.Format("Błędna wartośc kodu odpowiedzi: {0}, powinno być: {1}", value.Item1.Id.ToString("x3") + " " + value.Item1.Name + " " + item.LastOperation, value.Item3));
                        return TestResultCode.Failed;
                    }
                }
                return TestResultCode.Success;
            }
            logger.Log(NLog.LogLevel.Error, "Brak odpowiedzi");
            return TestResultCode.Failed;

        }
    }
}
