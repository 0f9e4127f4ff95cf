using Scooter.Repo.WebShared.WebServices.Common;
using System;

namespace Scooter.SharedLib.Models.ListViewItems
{
    public class InvoiceListItemModel
    {
        public InvoiceListItemModel(InvoiceDto invoice)
        {
            Id = invoice.Id;
            Name = invoice.Name;
            DateStamp = invoice.DateStamp;
            Value = invoice.Value;
        }

        public int Id { get; }
        public string Name { get; }
        public DateTime DateStamp { get; }
        public decimal Value { get; }
    }
}
