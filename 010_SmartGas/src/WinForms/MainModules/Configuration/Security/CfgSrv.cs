/*
 * Reads and writes the objects of several CGroup instances, one exchange each, through the
 * SmartGasSender of a SmartGasBase. Get sends every group's read requests together. Put sends
 * every group's write requests, and first asks for confirmation when one of them writes 1 to the
 * obligatory-cryptography parameter. Afterwards it resets the local volume and energy offset
 * commands that the device accepted.
 */
using SmartGasSender;
using SmartGas.Objects;
using System;
using System.Linq;

namespace SmartGas.WinForms.MainModules.Configuration.Security
{
    public class CfgSrv
    {
        SmartGasBase sG;
        CGroup[] groups;

        public CfgSrv(SmartGasBase sb, CGroup[] grps)
        {
            this.sG = sb;
            this.groups = grps; 
        }

        public Obj[] Get()
        {
            IObjBase[] requests = groups.SelectMany(z => z.GetRqsts).ToArray();
            // The callback does nothing; only the returned objects are used.
            return sG.SmartGasSender.GetResponse(pr => { }, requests);
        }
         /// <summary>
         /// Returns null without sending anything when ackIfCryptoOn returns false; with a null
         /// callback, no confirmation is asked.
         /// </summary>
         public Obj[] Put(Func<bool> ackIfCryptoOn)
        {
            IObjBase[] requests = groups.SelectMany(z => z.PutRqsts).ToArray();
            // Only a put of the obligatory-cryptography parameter counts, not a get; a first
            // ExtraData byte equal to 1 triggers the confirmation.
            IObjBase crypt = requests.FirstOrDefault(z => z.Header.Id == sG.ObjSet.ProtocolParamsGroup.WPP_CRYPTOGRAPHY_OBLIGATORY.Id && (z.Header.IsGet == false));
            if (crypt != null)
                if(crypt.ExtraData[0] == 1)
                    if(ackIfCryptoOn!= null)
                        if(!ackIfCryptoOn())
                            return null; 

            // The callback gets the answer objects. Each offset command that was written with an
            // OK result has its local copy set back to "0", its value state saved and its
            // forced-changed flag cleared.
            return sG.SmartGasSender.GetResponse(answer => 
            {
                if (answer != null)
                {
                    Obj vlOffset = answer.FirstOrDefault(w => w.Id == sG.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.Id);
                    Obj eOffset = answer.FirstOrDefault(w => w.Id == sG.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.Id);
                    
                    Obj pin = answer.FirstOrDefault(z=>z.Id== sG.ObjSet.ModemObjGroup.SIM_PIN.Id);

                    if (vlOffset != null && vlOffset.LastOperation == ObjErrorCode.OBJD_OK)
                    {
                        Obj vl = sG.ObjSet.GetAllObj().FirstOrDefault(w => w.Id == vlOffset.Id);
                        if (vl != null)
                        {
                            vl.ValueStr = "0";
                            vl.SaveValueState2();
                            vl.ForceHasChanged = false;
                        }
                    }
                    if (eOffset != null && eOffset.LastOperation == ObjErrorCode.OBJD_OK)
                    {
                        Obj e = sG.ObjSet.GetAllObj().FirstOrDefault(w => w.Id == eOffset.Id);
                        if (e != null)
                        {
                            e.ValueStr = "0";
                            e.SaveValueState2();
                            e.ForceHasChanged = false;
                        }
                    }
                }
            }, requests);
        }
    }
}
