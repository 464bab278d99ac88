/*
 * Turns objects into requests and responses. Obj2BLength and ObjFixedLen wrap raw bytes into
 * variable- or fixed-length request objects. ObjValTab builds table-style get and put requests and
 * responses around its encoder, and the composite classes hold an array of objects shaped by an
 * IDefintion. Before decoding, the composites deep-clone the definition's array into their
 * encoder. They clone it again whenever the definition reports an ObjSaved or Value change, so
 * decoding and the stored Value work on a copy of the definition objects.
 */
using SmartGas.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SmartGas.Objects
{
    [Serializable]
    public class Obj2BLength : IBinaryDataRequest
    {
        public IObjBase PreaparePutRqstOrHandleGetRqst(bool isGet, ushort id, byte[] data)
        {
            // isGet and id go into the header with its last flag false; the bytes are wrapped as
            // two-byte-length variable data.
            return new ObjMainData<ObjDataVar2B>(new ObjHeader(isGet, id, false), new ObjDataVar2B(data));
        }
    }
    [Serializable]
    public class ObjFixedLen : IBinaryDataRequest
    {
        public ObjFixedLen(byte len)
        {
            // Length fixes the data size passed to ObjDataFixed for every request this creator
            // builds.
            Length = len;
        }
        public byte Length { get; private set; }
        public IObjBase PreaparePutRqstOrHandleGetRqst(bool isGet, ushort id, byte[] data)
        {
            return new ObjMainData<ObjDataFixed>(new ObjHeader(isGet, id, false), new ObjDataFixed(Length, data));
        }
    }
    [Serializable]
    public class ObjDataComposite2B : ObjValTab<Obj[]>, IObjDataComposite
    {

        public IDefintion Definition { get; private set; }
        /// <summary>
        /// The base gets definition.Definition as its initial value and an ObjDataBinary built from
        /// that same array.
        /// </summary>
        public ObjDataComposite2B(IDefintion definition, IObjDefinitions definitions, ushort id) : base(definition.Definition, definitions, id, new ObjDataBinary(definition.Definition)) 
        {
            Definition = definition;
            if (Definition != null)
            {
                Definition.PropertyChanged += new PropertyChangedEventHandler(definition_PropertyChanged);
            }
        }
        /// <summary>
        /// When the definition reports ObjSaved or Value, a deep clone of its array replaces the
        /// encoder's template objects and becomes this object's Value.
        /// </summary>
        void definition_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ObjSaved" || e.PropertyName == "Value")
            {
                (EncodeDecode as ObjDataBinary).Objs = EvmeLix.SerializerHelpers.DeepClone<Obj[]>(Definition.Definition);
                this.Value = (EncodeDecode as ObjDataBinary).Objs;
            }
        }
        /// <summary>
        /// Cloning first makes Decode fill a fresh copy of the definition objects rather than the
        /// definition's own objects.
        /// </summary>
        protected override void Init(IObjDataBase getResponse)
        {
            (EncodeDecode as ObjDataBinary).Objs = EvmeLix.SerializerHelpers.DeepClone<Obj[]>(Definition.Definition);
            this.Value = this.EncodeDecode.Decode(getResponse.ValueData);
        }
    }

    [Serializable]
    public class ObjDataComposite2BReadut : ObjValTab<Obj[]>, IObjDataComposite
    {
        public IDefintion Definition { get; private set; }
        /// <summary>
        /// Works like ObjDataComposite2B, but the encoder is an ObjDataBinaryDynamic fed by
        /// getVals, which maps DeviceFeaturesReadoutOptions to an object array.
        /// </summary>
        public ObjDataComposite2BReadut(IDefintion definition, IObjDefinitions definitions, ushort id, Func<DeviceFeaturesReadoutOptions, Obj[]> getVals) 
            : base(definition.Definition, definitions, id, new ObjDataBinaryDynamic(getVals))
        {
            Definition = definition;
            if (Definition != null)
            {
                Definition.PropertyChanged += new PropertyChangedEventHandler(definition_PropertyChanged);
            }
        }
        void definition_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ObjSaved" || e.PropertyName == "Value")
            {
                (EncodeDecode as ObjDataBinaryDynamic).Objs = EvmeLix.SerializerHelpers.DeepClone<Obj[]>(Definition.Definition);
                this.Value = (EncodeDecode as ObjDataBinaryDynamic).Objs;
            }
        }
        protected override void Init(IObjDataBase getResponse)
        {
            (EncodeDecode as ObjDataBinaryDynamic).Objs = EvmeLix.SerializerHelpers.DeepClone<Obj[]>(Definition.Definition);
            this.Value = this.EncodeDecode.Decode(getResponse.ValueData);
        }
    }
    [Serializable]
    public class ObjDataComposite2BLatched : ObjDataComposite2BReadut, ILatched
   {
        
        /// <summary>
        /// getVals defaults to null and goes straight to the base encoder.
        /// </summary>
        public ObjDataComposite2BLatched(IDefintion currentObj, IObjDefinitions definitions, ushort id,
            bool canRead = true, bool canWrite = false, SmartGas.Objects.Validators.IValidator<Obj[]> valid = null,
            Func<DeviceFeaturesReadoutOptions, Obj[]> getVals = null) : base(currentObj, definitions, id, getVals) { }

        /// <summary>
        /// Becomes true only through Latch; Init does not set it.
        /// </summary>
        public bool IsInitialised { get; private set; }

        /// <summary>
        /// Takes a snapshot of the definition by deep-cloning each object into a new array and
        /// setting Value to it.
        /// </summary>
        public void Latch()
        {
            var lst = new List<Obj>();
            foreach (var obj in Definition.Definition)
            {
                lst.Add(EvmeLix.SerializerHelpers.DeepClone<Obj>(obj));
            }
            Value = lst.ToArray();
            IsInitialised = true;
        }

        protected override void Init(IObjDataBase getResponse)
        {
            (EncodeDecode as ObjDataBinaryDynamic).Objs = EvmeLix.SerializerHelpers.DeepClone<Obj[]>(Definition.Definition);
            this.Value = this.EncodeDecode.Decode(getResponse.ValueData);
        }
    }
    [Serializable]
    public class ObjValTab<T> : ObjVal<T>
    {
        public ObjValTab(T val, IObjDefinitions definitions, ushort id, IDataBinary<T> encDec, IBinaryDataRequest binaryCreator = null,
            Validators.IValidator<T> valid = null, string unit = null)
            : base(val, definitions, id, encDec, binaryCreator, valid, unit) { }

        public override IObjBase PreapareGetRequest()
        {
            // A get request carries only the Id and no data.
            return new ObjTab(Id, true, null, false, false);
        }

        public override IObjBase PreaparePutRequest()
        {
            return new ObjTabData(Id, false, null, this.EncodeDecode.Encode(base.Value));
        }

        protected override IObjBase PreapareGetResponse(IObjBase getReq)
        {
            // A get response encodes the current value.
            return new ObjTabData(Id, true, null, this.EncodeDecode.Encode(base.Value), true);
        }

        /// <summary>
        /// Decodes the incoming data and stores it only when the validator, if any, returns Valid.
        /// Otherwise it answers with ObjTabResponseError carrying the validation code and leaves
        /// Value unchanged. Without a validator every decoded value is accepted.
        /// </summary>
        protected override IObjBase PreaparePutResponse(IObjDataBase putReq)
        {
            T NewVal = this.EncodeDecode.Decode(putReq.ValueData);
            if (Validation != null)
            {
                if (Validation.Validate(NewVal) == (ushort)Validators.ValidationResult.Valid)
                {
                    Value = NewVal;
                    return new ObjTab(Id, false, null, true, false);
                }
                else
                    return new ObjTabResponseError(Id, null, Validation.Validate(NewVal), false);
            }
            else
            {
                Value = NewVal;
                return new ObjTab(Id, false, null, true, false);
            }
        }
    }
}
