/*
 * Response contract carrying an invoice file in two members, Pdf as a string and File as a byte
 * array, alongside ErrorInfo.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService.GetInvoiceFile
{
    [DataContract]
    public class GetInvoiceFileResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public string Pdf { get; set; }

        [DataMember]
        public byte[] File { get; set; }
    }
}
