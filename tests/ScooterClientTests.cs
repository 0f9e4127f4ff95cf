using Scooter.Repo.WebShared;
using Scooter.Repo.WebShared.Tools;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static Scooter.Tests.RunningApp;

namespace Scooter.Tests
{
    public class ScooterClientTests : IDisposable
    {
        private readonly WebServiceStandIn _service = new WebServiceStandIn();
        private readonly ScooterClient _client = new ScooterClient();

        public ScooterClientTests() => Consts.SetUrl(_service.BaseUrl, "YOUR_SERVICE_KEY");

        public void Dispose() => _service.Dispose();

        [Fact]
        public async Task RegisteredUserLogsInReservesAVehicleAndReadsItBack()
        {
            await RegisterUser(_client, "jan@example.com", "500100200", "Haslo123");

            var user = await LogInByClient(_client, "jan@example.com", "Haslo123");

            var vehicle = (await _client.GetAllFreeDevices(user, new DeviceStruct("Android", "test"), null, null)).Devices.First(d => d.ClientId == null);
            var reservation = await _client.ReservationDevice(new ReservationDeviceRequest { LogedUser = user, DeviceId = vehicle.Id });
            Assert.Null(reservation.ErrorInfo);

            var mine = (await _client.GetMyDevice(user)).DeviceUsingDto;
            Assert.Equal(("Reservation", vehicle.DeviceNumber), (mine.UsingMode, mine.DeviceNumber));
            Assert.InRange(mine.ReservationTo.Value, DateTime.UtcNow, DateTime.UtcNow.AddMinutes(reservation.ReservationMinutes));
        }
    }
}
