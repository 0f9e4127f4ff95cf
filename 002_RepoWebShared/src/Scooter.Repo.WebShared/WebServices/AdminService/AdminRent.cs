/*
 * Request and response shapes for renting a device through an admin. The request names the device,
 * user, package and tour by integer id and adds the admin identity. The response carries only an
 * ErrorInfo.
 */
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Scooter.Repo.WebShared.WebServices.Common;

namespace Scooter.Repo.WebShared.WebServices.AdminService
{
    #region request / response
    [DataContract]
    public class AdminRentDeviceRequest
    {
        [DataMember]
        public int DeviceId { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int PackageId { get; set; }

        [DataMember]
        public int TourId { get; set; }

        [DataMember]
        public LogedUser Identity { get; set; }
    }

    [DataContract]
    public class AdminRentDeviceResponse
    {
        /// <summary>
        /// Starts ErrorInfo as an empty object, so a response built in code never has it null
        /// before something fills it in.
        /// </summary>
        public AdminRentDeviceResponse()
        {
            ErrorInfo = new ErrorInfo();
        }
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }
    }
    #endregion
}
