/*
 * Lets shared code work the main page: ClearMenuPages clears its menu pages, and NavigateFromMenu
 * navigates, as an awaitable task, to the page that a MenuPageType value names.
 */
using Scooter.SharedLib.Models.ListViewItems;
using System.Threading.Tasks;

namespace Scooter.SharedLib.Services.Interfaces
{
    public interface IMainPage
    {
        void ClearMenuPages();

        Task NavigateFromMenu(MenuPageType pageType);
    }
}
