/*
 * Checks a single string as an email address, giving one localized message for a malformed value
 * and a shared "cannot be empty" message when it is null or empty.
 */
using Scooter.SharedLib.Resources;
using FluentValidation;

namespace Scooter.SharedLib.Validators
{
    public class EmailAdressValidator : AbstractValidator<string>
    {
        public EmailAdressValidator()
        {
            RuleFor(x => x).EmailAddress().WithMessage(AppResourceShared.Validators_ThereIsNoEmailAddress).NotEmpty().WithMessage(AppResourceShared.Validators_EmailCannotBeEmpty).NotNull().WithMessage(AppResourceShared.Validators_EmailCannotBeEmpty);
        }
    }
}
