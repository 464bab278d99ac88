/*
 * Holds a user name and password pair, both settable after construction.
 */
namespace EvmeLix
{
  public  class GazModemAuth
    {
      public GazModemAuth(string user, string pass)
      {
          User = user;
          Password = pass;
      }

        public string User { get; set; }
        public string Password { get; set; }
        
    }
}
