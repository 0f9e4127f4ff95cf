/*
 * Response contract returning the registration checkboxes as CheckBoxDto items, the same type
 * GetCurrentConsentsResponse uses.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.PublicService
{
    [DataContract]
    public class GetRegistrationCheckBoxesResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public List<CheckBoxDto> CheckBoxes { get; set; }
    }
}
