/*
 * Wraps response bytes in the GazModemResponseData base with no device, and its InitData parses
 * nothing.
 */
namespace EvmeLix
{
    public class Authorization : GazModemResponseData
    {
         public Authorization(byte[] data)
            : base(data,null)
        {        
        }


         protected override void InitData(IGazModemReader gmRd, IGMDataStorage device = null)
         {          
         }
    }
}
