/*
 * Request contract uploading two document images as base64 strings, one picture and its reverse,
 * for the logged-in user.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class AddFilesRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public string DocumentBase64picture { get; set; }

        [DataMember]
        public string DocumentBase64pictureReverse { get; set; }
    }
}
