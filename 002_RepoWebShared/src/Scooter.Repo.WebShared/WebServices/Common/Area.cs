/*
 * Serializable map area: an outline given as a list of PositionDto points, with a name, HTML
 * colour strings and transparency values for its border and background.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class Area
    {
        [DataMember]
        public List<PositionDto> Points { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string BorderColorHtml { get; set; }
        [DataMember]
        public decimal BorderTransparent { get; set; }
        [DataMember]
        public string BackGroundColorHtml { get; set; }
        [DataMember]
        public decimal BackGroundTransparent { get; set; }
    }
}
