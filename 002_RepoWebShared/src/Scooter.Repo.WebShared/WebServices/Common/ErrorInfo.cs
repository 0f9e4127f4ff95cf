/*
 * Outcome block for service replies: error flag, error and success messages, an error code and a
 * time stamp.
 */
using System;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class ErrorInfo
    {
        public ErrorInfo()
        {
            // Local time at construction; after deserialization the value comes from the payload.
            Stamp = DateTime.Now;
        }

        [DataMember]
        public bool IsError { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public DateTime Stamp { get; set; }

        [DataMember]
        public string SuccessMessage { get; set; }

        [DataMember]
        public string ErrorCode { get; set; }
    }
}
