/*
 * Holds the rules for the card form on the payment screen. MyAccountPaymentViewModel runs them on
 * its model and routes each error to a field by property name.
 */
using Scooter.SharedLib.Models.Pages;
using Scooter.SharedLib.Resources;
using FluentValidation;

namespace Scooter.SharedLib.Validators
{
    public class PaymentValidator : AbstractValidator<MyAccountPaymentModel>
    {
        public PaymentValidator()
        {
            // The card number must be 12 to 20 characters long, so a 16-character number passes.
            // Under FluentValidation's default cascade every rule in the chain runs, so one value
            // can yield several errors.
            RuleFor(x => x.CardNumber).MinimumLength(12)
                .WithMessage(AppResourceShared.PaymentValidator_InvalidCardNumberLength ?? "")
                .MaximumLength(20)
                .WithMessage(AppResourceShared.PaymentValidator_InvalidCardNumberLength ?? "")
                .NotNull()
                .WithMessage(AppResourceShared.PaymentValidator_EnterTheCardNumber ?? "")
                .NotEmpty()
                .WithMessage(AppResourceShared.PaymentValidator_EnterTheCardNumber ?? "");
            // The month is numeric, and the view model stores 0 when the text doesn't parse.
            // NotEmpty rejects that 0, and InclusiveBetween accepts 1 to 12, so 13 fails with the
            // "choose a month" message.
            RuleFor(x => x.CardExpireMonth).NotNull()
                .WithMessage(AppResourceShared.PaymentValidator_EnterTheMonthToWhichTheCardIsValid ?? "")
                .NotEmpty()
                .WithMessage(AppResourceShared.PaymentValidator_EnterTheMonthToWhichTheCardIsValid ?? "")
                .InclusiveBetween(1,12)
                .WithMessage(AppResourceShared.PaymentValidator_ChooseAMonthBetween ?? "");
            // The year is a two-digit value: 0 fails NotEmpty, 25 passes, and 2025 fails
            // LessThan(100).
            RuleFor(x => x.CardExpireYear).NotNull()
                .WithMessage(AppResourceShared.PaymentValidator_EnterTheYearToWhichTheCardIsValid ?? "")
                .NotEmpty()
                .WithMessage(AppResourceShared.PaymentValidator_EnterTheYearToWhichTheCardIsValid ?? "")
                .LessThan(100).WithMessage(AppResourceShared.PaymentValidator_EnterTwoDigitsIndicatingTheYearOfValidity ?? "");
            // Only presence is checked for the CVV, not its length or characters.
            RuleFor(x => x.CardCVVCode).NotNull()
                   .WithMessage(AppResourceShared.PaymentValidator_YouMustEnterTheCVVCode ?? "")
                   .NotEmpty()
                   .WithMessage(AppResourceShared.PaymentValidator_YouMustEnterTheCVVCode ?? "");
        }
    }
}
