using Scooter.SharedLib.Views.Pages;
using System.Threading.Tasks;
using Xunit;

namespace Scooter.Tests
{
    public class StartTests
    {
        [Fact]
        public async Task TheAppStartsOnTheStaffLoginWithTheMenusLoginItem()
        {
            using var app = new RunningApp();

            await app.Shows<LoginByAdminPage>();
            Assert.Equal(new[] { "Logowanie" }, app.MenuItems);
        }
    }
}
