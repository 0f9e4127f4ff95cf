using Scooter.Repo.WebShared;
using Scooter.Repo.WebShared.Tools;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using Scooter.Repo.WebShared.WebServices.UserService;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Scooter.Tests
{
    public class ScooterClientTests : IDisposable
    {
        private readonly WebServiceStandIn _service = new WebServiceStandIn();
        private readonly ScooterClient _client = new ScooterClient();
        private readonly DeviceStruct _device = new DeviceStruct("Android", "test");

        public ScooterClientTests() => Consts.SetUrl(_service.BaseUrl, "YOUR_SERVICE_KEY");

        public void Dispose() => _service.Dispose();

        private static string Md5(string text) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));

        private async Task Register(string email, string phone, string password)
        {
            var consents = await _client.GetRegistrationCheckBoxes(new LogedUser { SecretHash = Consts.SecretHash });
            var answer = await _client.RegisterUser(new RegisterUserRequest
            {
                UserEmail = email,
                UserPhoneNumber = phone,
                Password = password,
                ConfirmPassword = password,
                DeviceStruct = _device,
                SecretHash = Consts.SecretHash,
                RegulationList = consents.CheckBoxes.Where(c => c.IsRequied).Select(c => c.Id).ToList()
            });
            Assert.False(answer.IsError, answer.ErrorMessage);
        }

        [Fact]
        public async Task RegisteredUserLogsInReservesAVehicleAndReadsItBack()
        {
            await Register("jan@example.com", "500100200", "Haslo123");

            var login = await _client.LoginByEmailOrPhone("jan@example.com", Md5("Haslo123"), _device);
            Assert.Null(login.ErrorInfo);
            var user = new LogedUser { UserId = login.UserId, UserToken = login.UserLoginToken, SecretHash = Consts.SecretHash };

            var vehicle = (await _client.GeAllFreeDevices(user, _device, null, null)).Devices.First(d => d.ClientId == null);
            var reservation = await _client.ReservationDevice(new ReservationDeviceRequest { LogedUser = user, DeviceId = vehicle.Id });
            Assert.Null(reservation.ErrorInfo);

            var mine = (await _client.GetMyDevice(user)).DeviceUsingDto;
            Assert.Equal(("Reservation", vehicle.DeviceNumber), (mine.UsingMode, mine.DeviceNumber));
            Assert.InRange(mine.ReservationTo.Value, DateTime.UtcNow, DateTime.UtcNow.AddMinutes(reservation.ReservationMinutes));
        }

        [Fact]
        public async Task AWrongPasswordIsRefused()
        {
            await Register("jan@example.com", "500100200", "Haslo123");

            var login = await _client.LoginByEmailOrPhone("500100200", Md5("haslo123"), _device);

            Assert.True(login.ErrorInfo.IsError);
            Assert.Null(login.UserLoginToken);
        }
    }
}
