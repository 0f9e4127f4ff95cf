using FluentValidation;
using FluentValidation.Results;

namespace Scooter.SharedLib.Validators
{
    public static class ValidatorExtensions
    {
        public static ValidationResult Validate(this IValidator validator, object instance)
        {
            return validator.Validate(new ValidationContext<object>(instance));
        }
    }
}
