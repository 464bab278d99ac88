/*
 * Presents one stored raw value in two typed views. Value goes through the base encoder for T, and
 * OrginalValue goes through the additional converter for U. Both views read and write the same
 * RawValue.
 */
using SmartGas.Objects;
using SmartGas.Objects.Validators;
using System;

namespace SmartGas.Helpers
{
  [Serializable]
  public class ObjAdditionaConverter<T, U> : ObjVal<T>
  {
    private IDataBinary<U> additionalConverter;

    public ObjAdditionaConverter(IDataBinary<U> additionalEncDec, T val,
      IObjDefinitions definitions, ushort id, IDataBinary<T> encDec,
      IBinaryDataRequest binaryCreator = null, IValidator<T> valid = null, string units = "") :
      base(val, definitions, id, encDec, binaryCreator, valid, units)
    {
      additionalConverter = additionalEncDec;
    }

    public override T Value
    {
      get
      {
        return base.Value;
      }
      set
      {
        base.Value = value;
        // Both properties depend on RawValue, so a listener bound to OrginalValue must also be
        // told when Value changes.
        OnPropertyChanged("OrginalValue");
      }
    }

    public U OrginalValue
    {
      get
      {
        return additionalConverter.Decode(RawValue);
      }
      set
      {
        // Writes the raw bytes directly. The T view then reflects the value decoded by the base
        // encoder.
        RawValue = additionalConverter.Encode(value);
      }
    }
  }
}
