/*
 * Request contract asking for one invoice file, picked by integer InvoiceId, for the logged-in
 * user.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService.GetInvoiceFile
{
    [DataContract]
    public class GetInvoiceFileRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public int InvoiceId { get; set; }
    }
}
