/*
 * Request and response shapes for the AdminStopService call, identical in layout to the
 * start-service pair: a string DeviceNumber and admin identity go in, and an ErrorInfo and
 * DeviceDto come back.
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
    public class AdminStopServiceRequest
    {
        [DataMember]
        public string DeviceNumber { get; set; }

        [DataMember]
        public LogedUser Identity { get; set; }
    }

    [DataContract]
    public class AdminStopServiceResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public DeviceDto Device { get; set; }
    }
    #endregion
}
