/*
 * Shows one usage-history entry: it exposes localized labels and the selected DeviceUsingItem for
 * binding, and uses the item's device number as the page title.
 */
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Resources;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class HistoryDetailViewModel : BaseViewModel
    {
        public string StartLabelText => AppResourceShared.HistoryDetail_Start;
        public string StopLabelText => AppResourceShared.HistoryDetail_Stop;
        public string CostLabelText => AppResourceShared.Common_Cost;
        public string CostMinLabelText => AppResourceShared.HistoryDetail_CostMin;
        public DeviceUsingItem Item { get; set; }
        public HistoryDetailViewModel(DeviceUsingItem item = null)
        {
            // With no item, both Title and Item stay null.
            Title = item?.DeviceNumber;
            Item = item;
        }
    }
}
