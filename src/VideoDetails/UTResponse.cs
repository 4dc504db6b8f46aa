using System.Xml.Serialization;

namespace YouTube.API.VideoDetails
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
        /// A video detail object
        /// </summary>
        [XmlElementAttribute("video_details")]
        public VideoDetails videoDetails;

        /// <summary>
        /// Set when the service reports an error; videoDetails is then null.
        /// </summary>
        [XmlElementAttribute("error")]
        public Error error;
    }
}
