// Stand-in for the company's web service: what it holds in memory, seeded from data.json.
using Newtonsoft.Json;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.LogedUserService;
using Scooter.Repo.WebShared.WebServices.UserService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ScooterWebService
{
    public class SeedData
    {
        public int ReservationMinutes { get; set; }
        public double NearDistanceKm { get; set; }
        public PositionDto DefaultPosition { get; set; }
        public List<StaffSeed> Staff { get; set; }
        public List<PromotionCode> PromotionCodes { get; set; }
        public string Advertisment { get; set; }
        public List<CheckBoxDto> CheckBoxes { get; set; }
        public List<SubscriptionTypeDto> Subscriptions { get; set; }
        public List<Area> Areas { get; set; }
        public List<DeviceDto> Vehicles { get; set; }
    }

    public class StaffSeed
    {
        public string Company { get; set; }
        public string SecretHash { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }

    public class PromotionCode
    {
        public string Code { get; set; }
        public decimal Credit { get; set; }
    }

    public class Account
    {
        public int Id;
        public string Email, Phone, PassHash, Company, SecretHash, PendingPhone, Pin, Card;
        public decimal Balance;
        public bool PhoneConfirmed;
        public int FilesCount;
        public MyAccountData Data = new MyAccountData();
        public GetInvoiceDataResponse Invoice = new GetInvoiceDataResponse();
        public List<int> Consents = new List<int>();
        public HashSet<string> UsedCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> Tokens = new HashSet<string>();
    }

    public class Vehicle
    {
        public DeviceDto Dto;
        public Account User;
        public string Mode;
        public bool OutOfService;
        public Ride Ride;
    }

    public class Ride
    {
        public int Id;
        public Account User;
        public Vehicle Vehicle;
        public DateTime Start;
        public DateTime? End, ParkingSince;
        public double ParkingMinutes;
        public int Minutes;
        public decimal Cost;
        public List<PositionDto> Positions = new List<PositionDto>();
    }

    public class ServiceError : Exception
    {
        public string Code { get; }
        public ServiceError(string message, string code = null) : base(message) { Code = code; }
    }

    public class Store
    {
        public readonly SeedData Seed;
        public readonly List<Account> Accounts = new List<Account>();
        public readonly List<Vehicle> Vehicles;
        public readonly List<Ride> Rides = new List<Ride>();
        public readonly List<string> Payments = new List<string>();

        public Store(string dataFile)
        {
            Seed = JsonConvert.DeserializeObject<SeedData>(File.ReadAllText(dataFile));
            Vehicles = Seed.Vehicles.Select(d => new Vehicle { Dto = d }).ToList();
            Vehicles.ForEach(v => SetMode(v, null, null));
            foreach (var s in Seed.Staff)
            {
                var a = AddAccount(s.Email, null, Md5(s.Password));
                a.Company = s.Company;
                a.SecretHash = s.SecretHash;
            }
        }

        public static string Md5(string text) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));

        static string Digits(string phone) => new string((phone ?? "").Where(char.IsDigit).ToArray());

        public Account AddAccount(string email, string phone, string passHash)
        {
            var a = new Account { Id = Accounts.Count + 1, Email = email, Phone = phone, PassHash = passHash };
            Accounts.Add(a);
            return a;
        }

        public Account ByEmail(string email) => string.IsNullOrWhiteSpace(email) ? null
            : Accounts.Find(a => string.Equals(a.Email, email.Trim(), StringComparison.OrdinalIgnoreCase));

        public Account ByPhone(string phone) => Digits(phone).Length == 0 ? null
            : Accounts.Find(a => Digits(a.Phone) == Digits(phone));

        public LoginResponse SignIn(Account a, string passHash)
        {
            if (a == null || !string.Equals(a.PassHash, passHash, StringComparison.OrdinalIgnoreCase))
                throw new ServiceError("Nieprawidłowy login lub hasło");
            var token = Guid.NewGuid().ToString("N");
            a.Tokens.Add(token);
            return new LoginResponse { UserId = a.Id, UserLoginToken = token };
        }

        public Account User(LogedUser u) =>
            Accounts.Find(a => u != null && a.Id == u.UserId && u.UserToken != null && a.Tokens.Contains(u.UserToken))
            ?? throw new ServiceError("Sesja wygasła, zaloguj się ponownie", "NotLogged");

        public Account Staff(LogedUser u)
        {
            var a = User(u);
            return a.Company != null ? a : throw new ServiceError("Brak uprawnień pracownika");
        }

        public Vehicle Vehicle(int id) => Vehicles.Find(v => v.Dto.Id == id) ?? throw new ServiceError("Nie znaleziono pojazdu");

        public Vehicle ByNumber(string number) => Vehicles.Find(v => v.Dto.DeviceNumber == number?.Trim())
            ?? throw new ServiceError($"Nie znaleziono pojazdu o numerze {number}");

        public Vehicle Of(Account a) => Vehicles.Find(v => v.User == a);

        public IEnumerable<Vehicle> Free => Vehicles.Where(v => v.Mode == null && !v.OutOfService);

        public void Expire()
        {
            foreach (var v in Vehicles.Where(v => v.Mode == "Reservation" && v.Dto.ReservationTo < DateTimeOffset.UtcNow))
                SetMode(v, null, null);
        }

        public void SetMode(Vehicle v, string mode, Account user)
        {
            v.Mode = mode;
            v.User = user;
            var d = v.Dto;
            if (mode != "Reservation") d.ReservationTo = null;
            d.ReservationUserId = mode == "Reservation" ? user.Id : (int?)null;
            d.UsingUserId = mode == "Ride" || mode == "Parking" ? user.Id : (int?)null;
            d.IsActualUsing = d.UsingUserId != null;
            d.IsParkingMode = mode == "Parking";
            d.EngineIsOn = mode == "Ride";
            d.Status = v.OutOfService ? "Serwis" : mode switch { "Reservation" => "Rezerwacja", "Ride" => "Jazda", "Parking" => "Parking", _ => "Wolny" };
        }

        public DeviceUsingDto Using(Vehicle v) => new DeviceUsingDto
        {
            UsingMode = v.Mode,
            Name = v.Dto.Name,
            RegisterNumber = v.Dto.RegisterNumber,
            DeviceNumber = v.Dto.DeviceNumber,
            Id = v.Dto.Id,
            PricePerMinuteRide = v.Dto.PricePerMinute,
            PricePerMinuteParking = v.Dto.PricePerMinuteParking,
            PricePerMinuteMaxPerDay = v.Dto.PricePerDay,
            Position = v.Dto.Position,
            Range = v.Dto.Range,
            ReservationTo = v.Dto.ReservationTo?.UtcDateTime,
            StartUsingStamp = v.Ride?.Start,
            DeviceTypeId = v.Dto.DeviceTypeId,
            EngineIsOn = v.Dto.EngineIsOn
        };

        public Ride StartRide(Vehicle v, Account user)
        {
            var ride = new Ride { Id = Rides.Count + 1, User = user, Vehicle = v, Start = DateTime.UtcNow };
            ride.Positions.Add(Position(v));
            Rides.Add(ride);
            v.Ride = ride;
            SetMode(v, "Ride", user);
            return ride;
        }

        public void Park(Vehicle v, bool parking)
        {
            var now = DateTime.UtcNow;
            if (parking) v.Ride.ParkingSince = now;
            else v.Ride.ParkingMinutes += (now - v.Ride.ParkingSince.Value).TotalMinutes;
            v.Ride.Positions.Add(Position(v));
            SetMode(v, parking ? "Parking" : "Ride", v.User);
        }

        public Ride FinishRide(Vehicle v)
        {
            var ride = v.Ride;
            if (v.Mode == "Parking") Park(v, false);
            ride.End = DateTime.UtcNow;
            double total = (ride.End.Value - ride.Start).TotalMinutes;
            ride.Minutes = (int)Math.Ceiling(total);
            decimal cost = (decimal)Math.Ceiling(total - ride.ParkingMinutes) * v.Dto.PricePerMinute
                + (decimal)Math.Ceiling(ride.ParkingMinutes) * v.Dto.PricePerMinuteParking;
            ride.Cost = Math.Max(cost, v.Dto.PriceMinimumRide);
            ride.Positions.Add(Position(v));
            ride.User.Balance -= ride.Cost;
            v.Ride = null;
            SetMode(v, null, null);
            return ride;
        }

        static PositionDto Position(Vehicle v) =>
            new PositionDto { Lat = v.Dto.Position.Lat, Lon = v.Dto.Position.Lon, LastStamp = DateTime.UtcNow };

        public UserHistoryDto History(Ride r) => new UserHistoryDto
        {
            DeviceId = r.Vehicle.Dto.Id,
            DeviceUsingLogId = r.Id,
            StartTime = r.Start,
            EndTime = r.End,
            DeviceNumber = r.Vehicle.Dto.DeviceNumber,
            RegisterNumber = r.Vehicle.Dto.RegisterNumber,
            DeviceType = r.Vehicle.Dto.DeviceTypeId,
            Cost = r.Cost,
            CostGross = r.Cost,
            CostPerMinute = r.Vehicle.Dto.PricePerMinute,
            IsParking = r.Vehicle.Ride == r && r.Vehicle.Mode == "Parking",
            TotalMinutes = r.End == null ? (int?)null : r.Minutes,
            UserName = $"{r.User.Data.FirstName} {r.User.Data.LastName}".Trim(),
            UserPhoneNumber = r.User.Phone
        };

        public static double Km(PositionDto p, decimal lat, decimal lon)
        {
            double r(decimal? d) => (double)d.GetValueOrDefault() * Math.PI / 180;
            double dLat = r(p.Lat) - r(lat), dLon = r(p.Lon) - r(lon);
            double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(r(lat)) * Math.Cos(r(p.Lat)) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * 6371 * Math.Asin(Math.Sqrt(h));
        }

        public Area AreaOf(PositionDto p)
        {
            bool inside(Area a)
            {
                bool c = false;
                for (int i = 0, j = a.Points.Count - 1; i < a.Points.Count; j = i++)
                {
                    var pi = a.Points[i]; var pj = a.Points[j];
                    if ((pi.Lat > p.Lat) != (pj.Lat > p.Lat) &&
                        p.Lon < (pj.Lon - pi.Lon) * (p.Lat - pi.Lat) / (pj.Lat - pi.Lat) + pi.Lon)
                        c = !c;
                }
                return c;
            }
            return Seed.Areas.LastOrDefault(inside); // later areas lie on top of earlier ones
        }
    }
}
