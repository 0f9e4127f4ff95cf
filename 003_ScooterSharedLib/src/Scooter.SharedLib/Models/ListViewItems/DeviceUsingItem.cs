using Scooter.Repo.WebShared.WebServices.Common;

namespace Scooter.SharedLib.Models.ListViewItems
{
    public class DeviceUsingItem : UserHistoryDto
    {
    }
}
