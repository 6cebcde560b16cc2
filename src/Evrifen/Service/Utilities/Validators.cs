/*
 * Two string validators behind IValidator, each rejecting null or empty input before a regular
 * expression check.
 */
using System.Text.RegularExpressions;

namespace Evrifen.Service.Utilities
{
    public enum ValidatorType
    {
        Emails,
        PhoneNumber
    }

    public interface IValidator
    {
        bool IsValid(string value);
    }
}

namespace Evrifen.Service.Utilities.Emails
{
    public class EmailValidator : IValidator
    {
        public bool IsValid(string value)
        {
            return !value.IsNullOrEmpty() && Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}

namespace Evrifen.Service.Utilities.PhoneNumber
{
    public class PhoneNumberValidator : IValidator
    {
        public bool IsValid(string value)
        {
            // Allows an optional +, then 7 to 20 characters that start and end with a digit, with
            // spaces, dots and hyphens only in between.
            return !value.IsNullOrEmpty() && Regex.IsMatch(value, @"^\+?[0-9][0-9 .-]{5,18}[0-9]$");
        }
    }
}
