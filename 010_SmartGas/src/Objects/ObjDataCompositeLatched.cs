using System;
using System.Collections.Generic;
using System.Linq;
using EvmeLix;
using NLog;
using SmartGas.Helpers;
using SmartGas.Objects.Validators;

namespace SmartGas.Objects
{
    /// <summary>
    /// Obj объекты запрычиваются один раз при создании, что позволяет хранить в нем разную информацию, например - кольцевой буффер, аварийные параметры и т.д.
    /// </summary>
    [Serializable]
    public class ObjDataCompositeLatched : ObjDataComposite, ILatched
    {
        /// <summary>
        /// Set only by Latch and never cleared here.
        /// </summary>
        public bool IsInitialised
        {
            get;
            private set;
        }

        public ObjDataCompositeLatched(IDefintion currentObj, IObjDefinitions definitions, ushort id, bool canRead = true, bool canWrite = false, IValidator<Obj[]> valid = null)
            : base(currentObj, definitions, id, valid)
        {
        }

        /// <summary>
        /// Takes a snapshot of the definition's current parts and clones each one separately, so
        /// the snapshot shares no objects with the definition.
        /// </summary>
        public void Latch()
        {
            List<Obj> temp = new List<Obj>();
            foreach (var obj in Definition.Definition)
            {
                temp.Add(SerializerHelpers.DeepClone(obj));
            }
            Value = temp.ToArray();
            IsInitialised = true;
        }

        /// <summary>
        /// Decoding still starts from a fresh clone of the definition, not from the latched parts.
        /// </summary>
        protected override void Init(IObjDataBase getResponse)
        {
            (EncodeDecode as ObjDataBinary).Objs = SerializerHelpers.DeepClone(Definition.Definition);
            // only serialized deserialized object is valid after clone
            Value = EncodeDecode.Decode(getResponse.ValueData);
        }
    }
}
