/*
 * Holds one typed value and converts it between T and bytes through an IDataBinary<T> codec. An
 * optional validator gates values written by a put. A binary converter, either passed in or chosen
 * from the id's group, builds the outgoing get response and put request from the encoded value.
 * Every assignment to Value raises change notifications for the value and for the text and raw
 * forms derived from it.
 */
using System;
using EvmeLix;
using SmartGas.Common;
using SmartGas.Objects.Validators;
using SmartGas.Helpers;

namespace SmartGas.Objects
{
    [Serializable]
    public class ObjVal<T> : Obj 
    {
        private IBinaryDataRequest binaryConverter;

        private T m_Value;

        public override string Unit
        {
            get
            {
                // Prefers the unit description carried by the codec; otherwise falls back to the
                // units string given to the constructor.
                IUnitable unitable = this.EncodeDecode as IUnitable;
                if (unitable != null && unitable.Units != null)
                {
                    return unitable.Units.Value.GetDescription();
                }
                return Units;
            }
        }
        public IDataBinary<T> EncodeDecode { get; private set; }

        public IValidator<T> Validation { get; private set; }

        public ObjVal(T val, IObjDefinitions definitions, ushort id, IDataBinary<T> encDec, 
            IBinaryDataRequest binaryCreator = null, IValidator<T> valid = null, string units = "")
            : base(definitions, id, units)
        {
            // The fixed-length groups get ObjFixedLen with 1 to 4 bytes, and the two variable
            // groups get Obj1BLength or Obj2BLength; an id in any other group leaves the field
            // null unless a converter is passed.
            if (binaryCreator != null)
            {
                binaryConverter = binaryCreator;
            }
            else
            {
                var group = id.GetIDGroup();
                if (group == SmartObjectPool.Obj1B)
                {
                    binaryConverter = new ObjFixedLen(1);
                }
                else if (group == SmartObjectPool.Obj2B)
                {
                    binaryConverter = new ObjFixedLen(2);
                }
                else if (group == SmartObjectPool.Obj3B)
                {
                    binaryConverter = new ObjFixedLen(3);
                }
                else if (group == SmartObjectPool.Obj4B)
                {
                    binaryConverter = new ObjFixedLen(4);
                }
                else if (group == SmartObjectPool.ObjVar1B)
                {
                    binaryConverter = new Obj1BLength();
                }
                else if (group == SmartObjectPool.ObjVar2B)
                {
                    binaryConverter = new Obj2BLength();
                }
            }

            EncodeDecode = encDec;

            Validation = valid;

            Value = val;
        }

        /// <summary>
        /// Raised with PropertyChanged("Value"): Mono's data binding listens to this event only.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler ValueChanged;

        public virtual T Value 
        {
            get 
            {
                return m_Value;
            }
            set
            {
                // The field is set before the notifications so handlers read the new value;
                // notifications fire even when the value has not changed.
                m_Value = value;

                OnPropertyChanged("Value");
                ValueChanged?.Invoke(this, EventArgs.Empty);
                OnPropertyChanged("ValueStr");
                OnPropertyChanged("RawValue");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("HasChangedRaw");
            }
        }

        public override IObjBase PreapareGetRequest()
        {
            return new ObjMainNoData(true, Id);
        }

        protected override IObjBase PreaparePutResponse(IObjDataBase putReq)
        {
            // Decodes the request payload; a validator result of 0 accepts and stores the value,
            // while any other result is returned as the error code and Value stays unchanged.
            // Without a validator, every decoded value is stored.
            T valueFromResp = EncodeDecode.Decode(putReq.ValueData);

            if (Validation != null)
            {
                var result = Validation.Validate(valueFromResp);

                if (result == 0)
                {
                    Value = valueFromResp;
                    return new ObjMainNoData(false, Id);
                }
                else
                {
                    return new ObjResponseError(Id, Validation.Validate(valueFromResp));
                }
            }
            else
            {
                Value = valueFromResp;
                return new ObjMainNoData(false, Id);
            }
        }

        protected override void Init(IObjDataBase getResponse)
        {
            // Get responses are stored without validation.
            Value = EncodeDecode.Decode(getResponse.ValueData);
        }      
        
        public override IObjBase PreaparePutRequest()
        {
            // false marks a put request; PreapareGetResponse passes true with the same encoding.
            return binaryConverter.PreaparePutRqstOrHandleGetRqst(false, Id, EncodeDecode.Encode(Value));
        }

        protected override IObjBase PreapareGetResponse(IObjBase getReq)
        {
            return binaryConverter.PreaparePutRqstOrHandleGetRqst(true, Id, EncodeDecode.Encode(Value));
        }

        protected override void InitPutResponse(IObjBase putResponse)
        {
            // Put responses carry nothing to store.
            return;
        }

        public override byte[] RawValue
        {
            get
            {
                return EncodeDecode.Encode(Value);
            }
            set
            {
                Value = EncodeDecode.Decode(value);
                OnPropertyChanged("RawValue");
                OnPropertyChanged("ValueStr");
            }
        }

        public override string ValueStr
        {
            get
            {
                return EncodeDecode.EncodeStr(Value);
            }
            set
            {
                // Parses the text with the codec; the result is not validated.
                Value = EncodeDecode.DecodeStr(value);
                OnPropertyChanged("ValueStr");
            }
        }
    }
}
