/*
 * Reports a validation error only for a string that is empty or whitespace; null and non-string
 * values pass as valid.
 */
using System.ComponentModel.DataAnnotations;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{
    class NotEmptyAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var stringValue = value as string;
            if (stringValue != null && string.IsNullOrWhiteSpace(stringValue))
            {
                return new ValidationResult("The field cannot be empty.");
            }
            return ValidationResult.Success;
        }
    }
}
