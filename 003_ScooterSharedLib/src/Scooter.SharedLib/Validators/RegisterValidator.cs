using Scooter.SharedLib.Models.Tabs;
using Scooter.SharedLib.Resources;
using FluentValidation;

namespace Scooter.SharedLib.Validators
{
    public class RegisterValidator : AbstractValidator<RegisterModel>
    {
        public RegisterValidator()
        {
            RuleFor(x => x.Email).NotEmpty().WithMessage(AppResourceShared.Validators_EmailCannotBeEmpty).EmailAddress().WithMessage(AppResourceShared.Validators_ThereIsNoEmailAddress);
            RuleFor(x => x.PhoneNumber).NotEmpty().WithMessage(AppResourceShared.Validators_PhoneNumberCannotBeEmpty);
            RuleFor(x => x.Password).NotEmpty().WithMessage(AppResourceShared.Validators_PasswordCannotByEmpty);
            RuleFor(x => x.ConfirmPassword).NotEmpty().WithMessage(AppResourceShared.Validators_PasswordConfirmationCannotByEmpty).Equal(x => x.Password).WithMessage(AppResourceShared.Validators_PasswordsMustBeTheSame);
        }
    }
}
