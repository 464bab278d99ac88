using System;
using System.Linq;

namespace ObraLix
{
    /// <summary>
    /// Base of the setting validators: Validate gives an empty string for a valid value, otherwise
    /// the message shown beside the element.
    /// </summary>
    [Serializable]
    public abstract class ValidatorBase<T> : IValidator<T>
    {
        public abstract string Validate(T val);

        public IValidator<T> And(IValidator<T> valid)
        {
            return new AndValidator<T>(this, valid);
        }
    }

    /// <summary>
    /// Valid when both validators pass; the left one's message comes first.
    /// </summary>
    [Serializable]
    public class AndValidator<T> : ValidatorBase<T>
    {
        IValidator<T> leftValidator;
        IValidator<T> rightValidator;

        public AndValidator(IValidator<T> leftValid, IValidator<T> rightValid)
        {
            leftValidator = leftValid;
            rightValidator = rightValid;
        }

        public override string Validate(T val)
        {
            string error = leftValidator != null ? leftValidator.Validate(val) : "";
            if (String.IsNullOrEmpty(error) && rightValidator != null)
            {
                error = rightValidator.Validate(val);
            }
            return error ?? "";
        }
    }

    [Serializable]
    public class FuncValidator<T> : ValidatorBase<T>
    {
        Func<T, string> validFunc;

        public FuncValidator(Func<T, string> func)
        {
            validFunc = func;
        }

        public override string Validate(T val)
        {
            return validFunc(val) ?? "";
        }
    }

    /// <summary>
    /// Every character of the text must lie between from and to inclusive.
    /// </summary>
    [Serializable]
    public class AsciiRangeValidator : ValidatorBase<string>
    {
        char fromChar;
        char toChar;

        public AsciiRangeValidator(char from, char to)
        {
            fromChar = from;
            toChar = to;
        }

        public override string Validate(string val)
        {
            if (val != null && val.Any(c => c < fromChar || c > toChar))
            {
                return "Tekst zawiera niedozwolone znaki";
            }
            return "";
        }
    }

    [Serializable]
    public class MaxLengthValidator : ValidatorBase<string>
    {
        int maxLength;

        public MaxLengthValidator(int maxLen)
        {
            maxLength = maxLen;
        }

        public override string Validate(string val)
        {
            if (val != null && val.Length > maxLength)
            {
                return "Maksymalna liczba znaków: " + maxLength.ToString();
            }
            return "";
        }
    }

    [Serializable]
    public class MinLengthValidator : ValidatorBase<string>
    {
        int minLength;

        public MinLengthValidator(int minLen)
        {
            minLength = minLen;
        }

        public override string Validate(string val)
        {
            if (val == null || val.Length < minLength)
            {
                return "Minimalna liczba znaków: " + minLength.ToString();
            }
            return "";
        }
    }

    [Serializable]
    public class OnlyDigitsValidator : ValidatorBase<string>
    {
        public override string Validate(string val)
        {
            if (val != null && !val.All(Char.IsDigit))
            {
                return "Dozwolone są tylko cyfry";
            }
            return "";
        }
    }
}
