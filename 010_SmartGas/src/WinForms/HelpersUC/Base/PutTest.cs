/*
 * Sets each listed object to a text value with PUT requests, then reads the objects back with GET
 * requests and passes only if every returned value matches the text written. Both request batches
 * are prepared from the same Obj instances in one loop before anything is sent, and each batch
 * goes out in a single GetResponse call.
 */
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.WinForms.HelpersUC.Base
{
    // Test weryfikujący zawartość wartości, która została ustawiona
    // ObjVal - tablica obiektów, które mają zostać przetestowane
    // sBase - połączenie
    // id i desc - to co powyżej
    public class PutTest : TestModel
    {
        /// <summary>
        /// Each pair is an object and the value string to write and later expect back.
        /// </summary>
        Tuple<Obj, string>[] objValsToTest;

        public PutTest(Tuple<Obj, string>[] objVal, SmartGasBase sBase, int id, string name, string desc, TestConfiguration config = null)
            : base(sBase, id, name, desc, config)
        {
            objValsToTest = objVal;
        }

        protected override TestResultCode Start()
        {
            List<IObjBase> objs = new List<IObjBase>();
            List<IObjBase> getObjs = new List<IObjBase>();

            foreach (var item in objValsToTest)
            {
                // ValueStr is set first, so both prepare calls see the object already holding the
                // test value.
                item.Item1.ValueStr = item.Item2;
                getObjs.Add(item.Item1.PreapareGetRequest());
                objs.Add(item.Item1.PreaparePutRequest());
            }
            // ToString("x3") prints the id as three lowercase hex digits, e.g. 12 becomes 00c.
            logger.Log(NLog.LogLevel.Info, string.Format("Wysyłanie zleceń PUT ustawiających wartości: {0}", string.Join(";", objValsToTest.Select(w => w.Item1.Id.ToString("x3") + " " + w.Item1.Name + "=" + w.Item2).ToArray())));
            var ret = _sg.SmartGasSender.GetResponse(objs.ToArray());
            // A null PUT response fails the test; the PUT codes themselves are only logged, and
            // success is decided by the readback.
            if (ret != null)
            {
                logger.Log(NLog.LogLevel.Info, string.Format("Otrzymana odpowiedź: {0}", string.Join(";", ret.Select(w => w.Id.ToString("x3") + " " + w.Name + "=" + w.LastOperation).ToArray())));
                //sprawdzanie czy wartości były prawidłowo ustawione
                logger.Log(NLog.LogLevel.Info, string.Format("Wysyłanie zleceń GET odczytujących wartości obiektów: {0}", string.Join(";", objValsToTest.Select(w => w.Item1.Id.ToString("x3") + " " + w.Item1.Name).ToArray())));
                var ret2 = _sg.SmartGasSender.GetResponse(getObjs.ToArray());
                if (ret2 == null)
                    return TestResultCode.Failed;
                logger.Log(NLog.LogLevel.Info, string.Format("Otrzymana odpowiedź: {0}", string.Join(";", ret2.Select(w => w.Id.ToString("x3") + " " + w.Name + "=" + w.LastOperation + " " + w.ValueStr).ToArray())));
                foreach (var item in ret2)
                {
                    // Responses are matched to expectations by object Id, so order does not
                    // matter, and an Id not in the test list is skipped; the comparison is an
                    // exact, case-sensitive string match.
                    var value = objValsToTest.FirstOrDefault(w => w.Item1.Id == item.Id);
                    if (value != null && value.Item2 != item.ValueStr)
                    {
                        logger.Log(NLog.LogLevel.Info, string.Format("Błędna wartośc obiektu: {0}, powinno być: {1}", value.Item1.Id.ToString("x3") + " " + value.Item1.Name + " " + item.ValueStr, value.Item2));
                        return TestResultCode.Failed;
                    }
                }
                return TestResultCode.Success;
            }
            return TestResultCode.Failed;
        }
    }
}
