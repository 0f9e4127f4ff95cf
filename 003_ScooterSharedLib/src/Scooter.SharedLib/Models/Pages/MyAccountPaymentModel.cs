namespace Scooter.SharedLib.Models.Pages
{
    public class MyAccountPaymentModel
    {
        public decimal AccountValue { get; set; }
        public decimal PaymentValue { get; set; }
        public string Code { get; set; }
        public string CurrentCard { get; set; }
        public string CardNumber { get; set; }
        public int CardExpireMonth { get; set; }
        public int CardExpireYear { get; set; }
        public string CardCVVCode { get; set; }
        public bool CardUseIsAccepted { get; set; }
        public bool UseCardInsteadWallet { get; set; }
    }
}
