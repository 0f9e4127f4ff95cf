// Stand-in for the company's web service: sign-in (UserLoginService), public data (PublicService), the account and billing (UserLogedService).
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.LogedUserService;
using Scooter.Repo.WebShared.WebServices.LogedUserService.ChangePhoneNumber;
using Scooter.Repo.WebShared.WebServices.LogedUserService.ChangePhoneNumberPin;
using Scooter.Repo.WebShared.WebServices.LogedUserService.GetAddedFilesCount;
using Scooter.Repo.WebShared.WebServices.LogedUserService.GetInvoiceFile;
using Scooter.Repo.WebShared.WebServices.LogedUserService.GetInvoiceHistory;
using Scooter.Repo.WebShared.WebServices.PublicService;
using Scooter.Repo.WebShared.WebServices.PublicService.GetAreas;
using Scooter.Repo.WebShared.WebServices.UserService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace ScooterWebService
{
    public static class UserEndpoints
    {
        // The listed consents that exist; every required one must be among them.
        static List<int> Accepted(Store s, List<int> regulationList)
        {
            var accepted = s.Seed.CheckBoxes.Where(c => regulationList?.Contains(c.Id) == true).Select(c => c.Id).ToList();
            if (s.Seed.CheckBoxes.Any(c => c.IsRequied && !accepted.Contains(c.Id))) throw new ServiceError("Zaakceptuj wymagane zgody");
            return accepted;
        }

        public static void Map(Api api)
        {
            var s = api.Store;

            api.Post("UserLoginService/LoginByEmailOrPhone", (LoginByEmailOrPhoneRequest r) =>
                s.SignIn(s.ByEmail(r?.UserEmailOrPhone) ?? s.ByPhone(r?.UserEmailOrPhone), r?.UserPassHash));
            api.Post("UserLoginService/LoginByPhoneNumber", (LoginByPhoneNumberRequest r) =>
                s.SignIn(s.ByPhone(r?.UserPhoneNumber) ?? s.ByEmail(r?.UserPhoneNumber), r?.UserPassHash));
            api.Post("UserLoginService/RegisterUser", (RegisterUserRequest r) =>
            {
                if (string.IsNullOrWhiteSpace(r?.UserEmail) || string.IsNullOrWhiteSpace(r.UserPhoneNumber) || string.IsNullOrEmpty(r.Password))
                    throw new ServiceError("Podaj e-mail, numer telefonu i hasło");
                if (r.Password != r.ConfirmPassword) throw new ServiceError("Hasła nie są zgodne");
                if (s.ByEmail(r.UserEmail) != null) throw new ServiceError("Adres e-mail jest już używany", "EmailIsBusy");
                if (s.ByPhone(r.UserPhoneNumber) != null) throw new ServiceError("Numer telefonu jest już używany", "PhoneIsBusy");
                var accepted = Accepted(s, r.RegulationList);
                s.AddAccount(r.UserEmail.Trim(), r.UserPhoneNumber.Trim(), Store.Md5(r.Password)).Consents = accepted;
                return Api.Ok("Konto zostało założone, możesz się zalogować");
            });
            api.Post("UserLoginService/RecoverPassword", (RecoverPasswordRequest r) =>
                s.ByEmail(r?.Email) == null ? throw new ServiceError("Nie ma konta z tym adresem e-mail", "EmailNotExist")
                    : Api.Ok($"Wysłaliśmy instrukcję zmiany hasła na adres {r.Email.Trim()}"));
            api.Post("UserLoginService/ChangePhoneNumber", (ChangePhoneNumberRequest r) =>
            {
                var a = s.User(r?.LogedUser);
                var phone = r.NewPhoneNumber?.Trim();
                if (string.IsNullOrEmpty(phone)) throw new ServiceError("Podaj numer telefonu");
                if (s.ByPhone(phone) is Account other && other != a) throw new ServiceError("Numer telefonu jest już używany", "PhoneIsBusy");
                a.PendingPhone = phone;
                a.Pin = RandomNumberGenerator.GetInt32(1000, 10000).ToString();
                Console.WriteLine($"SMS do {phone}: Twój kod PIN do zmiany numeru telefonu: {a.Pin}");
                return Api.Ok($"Wysłaliśmy kod PIN SMS-em na numer {phone}");
            });
            api.Post("UserLoginService/ChangePhoneNumberPin", (ChangePhoneNumberPinRequest r) =>
            {
                var a = s.User(r?.LogedUser);
                if (a.Pin == null) throw new ServiceError("Najpierw podaj nowy numer telefonu");
                if (r.Pin?.Trim() != a.Pin) throw new ServiceError("Nieprawidłowy kod PIN");
                a.Phone = a.PendingPhone;
                a.PhoneConfirmed = true;
                a.Pin = a.PendingPhone = null;
                return Api.Ok("Numer telefonu został potwierdzony");
            });

            api.Post("PublicService/GetAllFreeDevices", (GetAllFreeDevicesRequest r) =>
                new GetAllFreeDevicesResponse { Stamp = DateTime.UtcNow, Devices = s.Free.Select(v => v.Dto).ToList() });
            api.Post("PublicService/GetAreas", (GetAreasRequest r) => new GetAreasResponse { Areas = s.Seed.Areas });
            api.Post("PublicService/GetAdvertisment", (LogedUser u) =>
                new GetAdvertismentResponse { AdvertismentResponse = new AdvertismentResponse { Image = s.Seed.Advertisment } });
            api.Post("PublicService/GetRegistrationCheckBoxes", (LogedUser u) =>
                new GetRegistrationCheckBoxesResponse { CheckBoxes = s.Seed.CheckBoxes });

            api.Post("UserLogedService/GetMyAccount", (LogedUser u) =>
            {
                var a = s.User(u);
                var v = s.Of(a);
                var d = a.Data;
                d.PhoneNumber = a.Phone;
                d.PictureCount = a.FilesCount;
                d.AccountIsConfirmed = a.PhoneConfirmed && !string.IsNullOrWhiteSpace(d.FirstName) && !string.IsNullOrWhiteSpace(d.LastName) && !string.IsNullOrWhiteSpace(d.Pesel);
                d.CanRentBikeAndKickScooter = d.AccountIsConfirmed;
                d.CanRentCarAndScooter = d.AccountIsConfirmed && a.FilesCount >= 2;
                d.CantRentBikeAndKickScooterDesc = d.AccountIsConfirmed ? null : "Uzupełnij dane osobowe i potwierdź numer telefonu";
                return new GetMyAccountResponse
                {
                    Login = a.Email,
                    PhoneNumber = a.Phone,
                    Ballance = a.Balance,
                    ReservationDevice = v?.Mode == "Reservation" ? v.Dto : null,
                    UsingDevice = v != null && v.Mode != "Reservation" ? v.Dto : null,
                    LatDefaultPosition = (double?)s.Seed.DefaultPosition.Lat,
                    LonDefaultPosition = (double?)s.Seed.DefaultPosition.Lon,
                    AccountData = d,
                    PhoneNumberIsConfirmed = a.PhoneConfirmed,
                    CanRentBikeAndKickScooter = d.CanRentBikeAndKickScooter,
                    CantRentBikeAndKickScooterDesc = d.CantRentBikeAndKickScooterDesc,
                    CanRentCarAndScooter = d.CanRentCarAndScooter
                };
            });
            api.Post("UserLogedService/LogoutUser", (LogedUser u) =>
            {
                s.User(u).Tokens.Remove(u.UserToken);
                return Api.Ok("Wylogowano");
            });
            api.Post("UserLogedService/SaveMyAccount", (SaveMyAccountRequest r) =>
            {
                var d = s.User(r?.LogedUser).Data;
                var n = r.AccountData ?? throw new ServiceError("Brak danych do zapisania");
                (d.FirstName, d.LastName, d.PostCode, d.City, d.StreetName, d.HouseNumber, d.FlatNumber, d.Pesel) =
                    (n.FirstName, n.LastName, n.PostCode, n.City, n.StreetName, n.HouseNumber, n.FlatNumber, n.Pesel);
                return Api.Ok("Dane zostały zapisane");
            });
            api.Post("UserLogedService/AddFiles", (AddFilesRequest r) =>
            {
                var a = s.User(r?.LogedUser);
                int count = new[] { r.DocumentBase64picture, r.DocumentBase64pictureReverse }.Count(p => !string.IsNullOrEmpty(p));
                if (count == 0) throw new ServiceError("Musisz wybrać plik");
                a.FilesCount += count;
                return Api.Ok("Dokumenty zostały wysłane do weryfikacji");
            });
            api.Post("UserLogedService/GetAddedFilesCount", (LogedUser u) =>
                new GetAddedFilesCountResponse { FilesCount = s.User(u).FilesCount });
            api.Post("UserLogedService/GetCurrentConsents", (LogedUser u) =>
                new GetCurrentConsentsResponse { CheckBoxes = s.Seed.CheckBoxes, AcceptedCheckBoxes = s.User(u).Consents });
            api.Post("UserLogedService/SaveConsents", (SaveConsentsRequest r) =>
            {
                s.User(r?.LogedUser).Consents = Accepted(s, r.RegulationList);
                return Api.Ok("Zgody zostały zapisane");
            });
            api.Post("UserLogedService/SaveInvoiceData", (SaveInvoiceDataRequest r) =>
            {
                s.User(r?.LogedUser).Invoice = new GetInvoiceDataResponse
                {
                    NIP = r.NIP, CompanyName = r.CompanyName, City = r.City,
                    StreetName = r.StreetName, HouseNumber = r.HouseNumber, FlatNumber = r.FlatNumber
                };
                return Api.Ok("Dane do faktury zostały zapisane");
            });
            api.Post("UserLogedService/GetInvoiceData", (LogedUser u) => s.User(u).Invoice);
            api.Post("UserLogedService/GetInvoiceHistory", (LogedUser u) =>
            {
                var a = s.User(u);
                return new GetInvoiceHistoryResponse { InvoiceList = s.Rides.Where(r => r.User == a && r.End != null).Select(Invoice).ToList() };
            });
            api.Post("UserLogedService/GetInvoiceFile", (GetInvoiceFileRequest r) =>
            {
                var a = s.User(r?.LogedUser);
                var ride = s.Rides.Find(x => x.User == a && x.End != null && x.Id == r.InvoiceId) ?? throw new ServiceError("Nie znaleziono faktury");
                var invoice = Invoice(ride);
                var buyer = string.IsNullOrWhiteSpace(a.Invoice.CompanyName)
                    ? string.Join(" ", new[] { a.Data.FirstName, a.Data.LastName, a.Email }.Where(x => !string.IsNullOrWhiteSpace(x)))
                    : $"{a.Invoice.CompanyName}, NIP {a.Invoice.NIP}";
                return new GetInvoiceFileResponse
                {
                    Pdf = invoice.Name.Replace('/', '-') + ".pdf",
                    File = Pdf.Document($"Faktura {invoice.Name}", $"Data: {invoice.DateStamp:yyyy-MM-dd}", $"Nabywca: {buyer}",
                        $"Przejazd pojazdem {ride.Vehicle.Dto.DeviceNumber}: {ride.Minutes} min", $"Do zapłaty: {invoice.Value:0.00} PLN")
                };
            });

            api.Post("UserLogedService/Payment", (PaymentRequest r) =>
            {
                var a = s.User(r?.LogedUser);
                if (r.Value <= 0) throw new ServiceError("Nieprawidłowa kwota");
                return new PaymentResponse { RedirectUrl = api.PaymentPage($"Doładowanie konta {a.Email}: {r.Value:0.00} zł") };
            });
            api.Post("UserLogedService/UsePromotionCode", (UsePromotionCodeRequest r) =>
            {
                var a = s.User(r?.LogedUser);
                var code = s.Seed.PromotionCodes.Find(c => string.Equals(c.Code, r.Code?.Trim(), StringComparison.OrdinalIgnoreCase))
                    ?? throw new ServiceError("Nieprawidłowy kod promocyjny");
                if (!a.UsedCodes.Add(code.Code)) throw new ServiceError("Ten kod został już wykorzystany");
                a.Balance += code.Credit;
                return Api.Ok($"Doładowano konto kwotą {code.Credit:0.00} zł");
            });
            api.Post("UserLogedService/SaveCard", (SaveCardRequest r) =>
            {
                var a = s.User(r?.LogedUser);
                var digits = new string((r.CardNumber ?? "").Where(char.IsDigit).ToArray());
                if (digits.Length < 4) throw new ServiceError("Nieprawidłowy numer karty");
                a.Card = "**** **** **** " + digits[^4..];
                return new SaveCardResponse { CardNumber = a.Card, Link = api.PaymentPage($"Weryfikacja karty {a.Card}") };
            });
            api.Post("UserLogedService/GetCardData", (LogedUser u) =>
            {
                var a = s.User(u);
                return new GetCardDataResponse { CardNumber = a.Card, CardInUse = false, CardInVerification = a.Card != null };
            });
            api.Post("UserLogedService/RemoveCard", (LogedUser u) =>
            {
                var a = s.User(u);
                if (a.Card == null) throw new ServiceError("Brak zapisanej karty");
                a.Card = null;
                return Api.Ok("Karta została usunięta");
            });
        }

        static InvoiceDto Invoice(Ride r) =>
            new InvoiceDto { Id = r.Id, Name = $"FV/{r.Id}/{r.End:yyyy}", DateStamp = r.End.Value, Value = r.Cost };
    }
}
