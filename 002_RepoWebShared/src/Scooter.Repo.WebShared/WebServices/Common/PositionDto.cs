/*
 * A point as nullable decimal Lat and Lon plus an optional stamp; either coordinate may be null.
 */
using System;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class PositionDto
    {
        [DataMember]
        public decimal? Lat { get; set; }

        [DataMember]
        public decimal? Lon { get; set; }
        [DataMember]
        public DateTime? LastStamp { get; set; }
    }
}
