/*
 * Response contract listing consent checkboxes as CheckBoxDto items and, separately, the int
 * values of those the user has accepted.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.LogedUserService
{
    [DataContract]
    public class GetCurrentConsentsResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public List<CheckBoxDto> CheckBoxes { get; set; }

        [DataMember]
        public List<int> AcceptedCheckBoxes { get; set; }
    }
}
