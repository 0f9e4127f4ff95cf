// Stand-in for the company's web service: the staff calls (AdminService).
using Scooter.Repo.WebShared.WebServices.AdminService;

namespace ScooterWebService
{
    public static class AdminEndpoints
    {
        public static void Map(Api api)
        {
            var s = api.Store;

            api.Post("AdminService/LoginByAdmin", (LoginByAdminRequest r) =>
            {
                var a = s.ByEmail(r?.UserEmail);
                return s.SignIn(a?.Company != null && a.SecretHash == r.SecretHash ? a : null, r?.UserPassHash);
            });
            api.Post("AdminService/AdminGetDeviceInfo", (AdminGetDeviceInfoRequest r) =>
            {
                s.Staff(r?.Identity);
                var v = s.ByNumber(r.DeviceNumber);
                var last = s.Rides.FindLast(x => x.Vehicle == v);
                return new AdminGetDeviceInfoResponse { Device = v.Dto, Area = s.AreaOf(v.Dto.Position), UserHistoryDto = last == null ? null : s.History(last) };
            });
            api.Post("AdminService/AdminStopService", (AdminStopServiceRequest r) =>
            {
                s.Staff(r?.Identity);
                var v = s.ByNumber(r.DeviceNumber);
                if (v.Mode != null) throw new ServiceError("Pojazd jest zarezerwowany lub w użyciu");
                v.OutOfService = true;
                s.SetMode(v, null, null);
                return new AdminStopServiceResponse { Device = v.Dto };
            });
            api.Post("AdminService/AdminStartService", (AdminStartServiceRequest r) =>
            {
                s.Staff(r?.Identity);
                var v = s.ByNumber(r.DeviceNumber);
                v.OutOfService = false;
                s.SetMode(v, v.Mode, v.User);
                return new AdminStartServiceResponse { Device = v.Dto };
            });
            api.Post("AdminService/AdminStopUsing", (AdminStopUsingRequest r) =>
            {
                s.Staff(r?.Identity);
                var v = s.ByNumber(r.DeviceNumber);
                if (v.Ride == null) throw new ServiceError("Pojazd nie jest w użyciu");
                s.FinishRide(v);
                return new AdminStopUsingResponse { Device = v.Dto };
            });
        }
    }
}
