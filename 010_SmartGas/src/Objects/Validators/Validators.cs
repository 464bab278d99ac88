/*
 * Validators return a ushort code built from ValidationResult values. ValidatorBase.And combines
 * two validators into an AndValidator, and the concrete classes check a value range, digit-only
 * text, a maximum length and an exact length.
 */
using System;
using System.Collections.Generic;
using EvmeLix;

namespace SmartGas.Objects.Validators
{
    [Serializable]
    public abstract class ValidatorBase<T> : IValidator<T>
    {
        public abstract ushort Validate(T val);

        /// <summary>
        /// Chains can be built as a.And(b).And(c), with each step wrapping the previous result as
        /// its left side.
        /// </summary>
        public IValidator<T> And(IValidator<T> valid)
        {
            return new AndValidator<T>(this, valid);
        }
    }

    [Serializable]
    public class AndValidator<T> : ValidatorBase<T>
    {
        IValidator<T> leftValidator; IValidator<T> rightValidator;

        public AndValidator(IValidator<T> leftValid, IValidator<T> rightValid)
        {
            leftValidator = leftValid; rightValidator = rightValid;
        }

        /// <summary>
        /// Both sides always run, and the result is the bitwise OR of their codes, so bits set by
        /// either side survive.
        /// </summary>
        public override ushort Validate(T val)
        {
            var lret = leftValidator.Validate(val);
            var rret = rightValidator.Validate(val);

            return (ushort)(lret | rret);
        }
    }

    [Serializable]
    public class RangeValidator<T> : ValidatorBase<T>
    {
        public Range<T> Range { get; set; }

        public RangeValidator()
        {
        }

        public RangeValidator(Range<T> range)
        {
            Range = range;
        }

        public override ushort Validate(T val)
        {
            // Both bounds are inclusive: with Range 1..10, the values 1 and 10 are Valid, while 0
            // and 11 are OutOfRange. Comparer<T>.Default needs T to be comparable.
            int compFrom = System.Collections.Generic.Comparer<T>.Default.Compare(val, Range.From);
            int compTo = System.Collections.Generic.Comparer<T>.Default.Compare(val, Range.To);

            if (compFrom < 0 || compTo > 0)
                return (ushort)ValidationResult.OutOfRange;
            else
                return (ushort)ValidationResult.Valid;
        }
    }

    [Serializable]
    public class OnlyDigitsValidator : ValidatorBase<string>
	{
		public OnlyDigitsValidator()
		{

		}

		public override ushort Validate(string val)
		{
			// char.IsDigit accepts any Unicode decimal digit; an empty string is Valid.
			foreach(char c in val)
			{ 
				if(!char.IsDigit(c))
				{
                    return (ushort)ValidationResult.FormatError;
				}
			}
            return (ushort)ValidationResult.Valid;
        }
    }

    [Serializable]
    public class MaxLengthValidator : ValidatorBase<string>
	{
		public ushort MaxLength { get; set; }

		public MaxLengthValidator()
		{
		}

		public MaxLengthValidator(ushort maxLen)
		{
			MaxLength = maxLen;
		}

		public override ushort Validate(string val)
		{
			// The limit is inclusive: with MaxLength 8, an 8-character string passes. The
			// parameterless constructor leaves MaxLength at 0, so only the empty string passes
			// until it is set.
			if (val.Length <= MaxLength)
                return (ushort)ValidationResult.Valid;
            else return (ushort)ValidationResult.TextTooLong;
        }
    }

	[Serializable]
	public class ExactLengthValidator : ValidatorBase<string>
	{
		public ushort Length { get; set; }

		public ExactLengthValidator()
		{
		}

		public ExactLengthValidator(ushort len)
		{
			Length = len;
		}

		public override ushort Validate(string val)
		{
			// Any length other than Length, shorter or longer, returns TextTooLong.
			if (val.Length == Length)
				return (ushort)ValidationResult.Valid;
			else return (ushort)ValidationResult.TextTooLong;
		}
	}
}
