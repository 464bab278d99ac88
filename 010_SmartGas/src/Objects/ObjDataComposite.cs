/*
 * Composite object whose value is an array of Obj decoded by an ObjDataBinary built from the
 * definition's object array. When the definition reports ObjSaved or Value, and on every response,
 * the template is deep-cloned into the decoder, so the value never shares objects with the
 * definition.
 */
using System;
using System.ComponentModel;
using EvmeLix;
using NLog;
using SmartGas.Helpers;
using SmartGas.Objects.Validators;

namespace SmartGas.Objects
{
    [Serializable]
    public class ObjDataComposite : ObjVal<Obj[]>, IObjDataComposite
    {
        public IDefintion Definition
        {
            get;
            private set;
        }

        public ObjDataComposite(IDefintion definition, IObjDefinitions definitions, ushort id, IValidator<Obj[]> valid = null)
            : base(definition.Definition, definitions, id, new ObjDataBinary(definition.Definition), new Obj1BLength(), valid)
        {
            Definition = definition;
            if (Definition != null)
            {
                // The subscription keeps this object's value in step with later edits to the
                // shared definition.
                Definition.PropertyChanged += new PropertyChangedEventHandler(definition_PropertyChanged);
            }
        }

        void definition_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // After the definition changes, the value is set to the same fresh clone the decoder
            // now holds, so decoding and display use identical objects.
            if (e.PropertyName == "ObjSaved" || e.PropertyName == "Value")
            {
                (EncodeDecode as ObjDataBinary).Objs = SerializerHelpers.DeepClone(Definition.Definition);
                // Only serialized deserialized object is valid after clone
                Value = (EncodeDecode as ObjDataBinary).Objs;
            }
        }

        /// <summary>
        /// A new clone is used for each decode, so values parsed from earlier responses are not
        /// overwritten by later ones.
        /// </summary>
        protected override void Init(IObjDataBase getResponse)
        {
            (EncodeDecode as ObjDataBinary).Objs = SerializerHelpers.DeepClone(Definition.Definition);
            // only serialized deserialized object is valid after clone
            Value = EncodeDecode.Decode(getResponse.ValueData);
        }
    }
}
