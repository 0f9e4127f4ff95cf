/*
 * Response contract returning an ErrorInfo and the integer count of files the user has added.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService.GetAddedFilesCount
{
    [DataContract]
    public class GetAddedFilesCountResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public int FilesCount { get; set; }
    }
}
