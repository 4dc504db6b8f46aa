using System.Xml.Serialization;

namespace YouTube.API.VideoList
{
    
    /// <summary>
    /// The root element for the response
    /// </summary>
    [XmlRootAttribute("ut_response")]    
    public class UTResponse
    {

        /// <summary>
        /// Status of the response
        /// </summary>
        [XmlAttributeAttribute("status")]
        public string status;


        /// <summary>
        /// The list of videos
        /// </summary>
        public video[] video_list;

        /// <summary>
        /// Present only on failure; video_list is null then, not empty.
        /// </summary>
        [XmlElementAttribute("error")]
        public Error error;
    }
}
