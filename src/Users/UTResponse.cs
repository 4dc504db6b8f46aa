using YouTube.API.VideoList;
using System.Xml.Serialization;

namespace YouTube.API.Users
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
        /// A user profile object
        /// </summary>
        [XmlElementAttribute("user_profile")]
        public UserProfile userprofile;


        /// <summary>
        /// Filled only when the service reports a failure; the profile is then left null, so check
        /// this before reading it.
        /// </summary>
        [XmlElementAttribute("error")]
        public Error error;
    }
}
