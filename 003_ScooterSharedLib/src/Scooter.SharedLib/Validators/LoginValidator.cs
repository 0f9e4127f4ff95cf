/*
 * Checks a login form. The email-or-phone field and the password must both be non-null and
 * non-empty; the format of the login value itself is not checked.
 */
using Scooter.SharedLib.Models.Tabs;
using Scooter.SharedLib.Resources;
using FluentValidation;

namespace Scooter.SharedLib.Validators
{
    public class LoginValidator : AbstractValidator<LoginModel>
    {
        public LoginValidator()
        {
            // When the resource text is null, "?? \"\"" falls back to an empty message.
            RuleFor(x => x.EmailOrPhone).NotNull().WithMessage(AppResourceShared.Validators_YouMustEnterAnEmailOrPhoneNumber ?? "").NotEmpty().WithMessage(AppResourceShared.Validators_YouMustEnterAnEmailOrPhoneNumber ?? "");
            RuleFor(x => x.Password).NotNull().WithMessage(AppResourceShared.Validators_PasswordCannotByEmpty).NotEmpty().WithMessage(AppResourceShared.Validators_PasswordCannotByEmpty);
        }
    }
}
