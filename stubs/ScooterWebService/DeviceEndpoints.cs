// Stand-in for the company's web service: vehicles and rides (DeviceService), packages (SubService).
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService;
using Scooter.Repo.WebShared.WebServices.DeviceService.BuySubscriptionByCreditCard;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetCurrentSubscription;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetDeviceIdByNumber;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetNearDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetUserUsingHistory;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetUsingHistoryDetails;
using Scooter.Repo.WebShared.WebServices.DeviceService.LockDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.ParkingDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.RunAfterParkingDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.UnlockDevice;
using System;
using System.Linq;

namespace ScooterWebService
{
    public static class DeviceEndpoints
    {
        public static void Map(Api api)
        {
            var s = api.Store;

            Vehicle Mine(LogedUser u, int id, string error, params string[] modes)
            {
                var a = s.User(u);
                var v = s.Vehicle(id);
                return v.User == a && modes.Contains(v.Mode) ? v : throw new ServiceError(error);
            }

            api.Post("DeviceService/GetMyDevice", (LogedUser u) =>
                new GetMyDeviceResponse { DeviceUsingDto = s.Of(s.User(u)) is Vehicle v ? s.Using(v) : null });
            api.Post("DeviceService/ReservationDevice", (ReservationDeviceRequest r) =>
            {
                var a = s.User(r?.LogedUser);
                var v = s.Vehicle(r.DeviceId);
                if (s.Of(a) != null) throw new ServiceError("Masz już zarezerwowany lub używany pojazd");
                if (v.Dto.ClientId > 0) throw new ServiceError("Ten pojazd wypożyczysz w aplikacji partnera");
                if (!s.Free.Contains(v)) throw new ServiceError("Pojazd jest niedostępny");
                v.Dto.ReservationTo = DateTimeOffset.UtcNow.AddMinutes(s.Seed.ReservationMinutes);
                s.SetMode(v, "Reservation", a);
                return new ReservationDeviceResponse { Device = v.Dto, ReservationMinutes = s.Seed.ReservationMinutes };
            });
            api.Post("DeviceService/CancelReservation", (CancelReservationRequest r) =>
            {
                s.SetMode(Mine(r?.LogedUser, r.DeviceId, "Nie masz rezerwacji tego pojazdu", "Reservation"), null, null);
                return new CancelReservationResponse();
            });
            api.Post("DeviceService/UnlockDevice", (UnlockDeviceRequest r) =>
            {
                var v = Mine(r?.LogedUser, r.DeviceId, "Nie masz rezerwacji tego pojazdu", "Reservation");
                s.StartRide(v, v.User);
                return new UnlockDeviceResponse { Device = v.Dto };
            });
            api.Post("DeviceService/ParkingDevice", (ParkingDeviceRequest r) =>
            {
                var v = Mine(r?.LogedUser, r.DeviceId, "Nie jedziesz tym pojazdem", "Ride");
                s.Park(v, true);
                return new ParkingDeviceResponse { Device = v.Dto };
            });
            api.Post("DeviceService/RunAfterParkingDevice", (RunAfterParkingDeviceRequest r) =>
            {
                var v = Mine(r?.LogedUser, r.DeviceId, "Ten pojazd nie stoi na Twoim płatnym parkingu", "Parking");
                s.Park(v, false);
                return new RunAfterParkingDeviceResponse { Device = v.Dto };
            });
            api.Post("DeviceService/LockDevice", (LockDeviceRequest r) =>
            {
                var v = Mine(r?.LogedUser, r.DeviceId, "Nie używasz tego pojazdu", "Ride", "Parking");
                s.FinishRide(v);
                return new LockDeviceResponse { Device = v.Dto };
            });
            api.Post("DeviceService/GetUserUsingHistory", (GetUserUsingHistoryRequest r) =>
            {
                var a = s.User(r?.LogedUser);
                return new GetUserUsingHistoryResponse { UserHistory = s.Rides.Where(x => x.User == a && x.End != null).OrderByDescending(x => x.Id).Select(s.History).ToList() };
            });
            api.Post("DeviceService/GetUsingHistoryDetails", (GetUsingHistoryDetailsRequest r) =>
            {
                var a = s.User(r?.LogedUser);
                var ride = s.Rides.Find(x => x.User == a && x.Id == r.DeviceUsingId) ?? throw new ServiceError("Nie znaleziono przejazdu");
                return new GetUsingHistoryDetailsResponse { UserHistory = s.History(ride), Positions = ride.Positions };
            });
            api.Post("DeviceService/GetNearDevice", (GetNearDeviceRequest r) =>
            {
                s.User(r?.LogedUser);
                return new GetNearDeviceResponse
                {
                    DevicesUsingDto = s.Free.Select(v => (v, km: Store.Km(v.Dto.Position, r.Lat, r.Lon)))
                        .Where(x => x.km <= s.Seed.NearDistanceKm).OrderBy(x => x.km).Select(x => s.Using(x.v)).ToList()
                };
            });
            api.Post("DeviceService/GetDeviceIdByNumber", (GetDeviceIdByNumberRequest r) =>
            {
                s.User(r?.LogedUser);
                return new GetDeviceIdByNumberResponse { DeviceId = s.ByNumber(r.DeviceNumber).Dto.Id };
            });

            api.Post("SubService/GetSubscriptions", (LogedUser u) =>
            {
                s.User(u);
                return new GetSubscriptionsResponse { Subscriptions = s.Seed.Subscriptions };
            });
            api.Post("SubService/GetCurrentSubscription", (LogedUser u) =>
            {
                s.User(u);
                return new GetCurrentSubscriptionResponse(); // nothing is ever bought here: billing answers unpaid
            });
            SubscriptionTypeDto Package(int id) => s.Seed.Subscriptions.Find(p => p.Id == id) ?? throw new ServiceError("Nie znaleziono pakietu");
            api.Post<BuySubscriptionByCreditCardRequest, BuySubscriptionByCreditCardResponse>("SubService/BuySubscriptionByCreditCard", r =>
            {
                var a = s.User(r?.LogedUser);
                Package(r.SubscriptionTypeId);
                throw new ServiceError(a.Card == null ? "Brak zapisanej karty płatniczej" : "Karta jest w trakcie weryfikacji");
            });
            api.Post("SubService/BuySubscriptionByPayOnline", (BuySubscriptionByPayOnlineRequest r) =>
            {
                s.User(r?.LogedUser);
                var p = Package(r.SubscriptionTypeId);
                return new BuySubscriptionByPayOnlineResponse { Url = api.PaymentPage($"Pakiet {p.Name}: {p.GrossPrice:0.00} zł") };
            });
        }
    }
}
