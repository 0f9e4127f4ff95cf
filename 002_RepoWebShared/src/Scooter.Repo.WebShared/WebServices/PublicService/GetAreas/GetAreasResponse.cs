/*
 * Response contract returning ErrorInfo and the areas as a list of Area objects.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.PublicService.GetAreas
{
    [DataContract]
    public class GetAreasResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public List<Area> Areas { get; set; }
    }
}
