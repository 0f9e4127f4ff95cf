/*
 * Response contract returning ErrorInfo and the user's invoices as a list of InvoiceDto.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService.GetInvoiceHistory
{
    [DataContract]
    public class GetInvoiceHistoryResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public List<InvoiceDto> InvoiceList { get; set; }
    }
}
