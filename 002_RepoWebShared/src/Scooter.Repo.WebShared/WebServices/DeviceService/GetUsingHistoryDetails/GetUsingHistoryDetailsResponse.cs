/*
 * Reply for one use's details: a UserHistoryDto summary and a list of PositionDto items.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetUsingHistoryDetails
{
    [DataContract]
    public class GetUsingHistoryDetailsResponse
    {
        /// <summary>
        /// ErrorInfo is created up front; UserHistory and Positions stay null until assigned.
        /// </summary>
        public GetUsingHistoryDetailsResponse()
        {
            ErrorInfo = new ErrorInfo();
        }


        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public UserHistoryDto UserHistory { get; set; }

        [DataMember]
        public List<PositionDto> Positions { get; set; }
    }
}
