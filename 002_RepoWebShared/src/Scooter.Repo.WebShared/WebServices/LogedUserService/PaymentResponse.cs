/*
 * Response contract returning ErrorInfo and a RedirectUrl string for the payment.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class PaymentResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public string RedirectUrl { get; set; }
    }
}
