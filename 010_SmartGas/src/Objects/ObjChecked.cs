using System;

namespace SmartGas.Objects
{
    /// <summary>
    /// An object with a tick, for lists where the user picks what to send.
    /// </summary>
    [Serializable]
    public class ObjChecked
    {
        public ObjChecked(Obj obj)
        {
            _Obj = obj;
        }

        public Obj _Obj { get; private set; }
        public bool _IsChecked { get; set; }
    }
}
