using System.Xml.Serialization;

namespace YouTube.API.Friends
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
        /// The list of friends
        /// </summary>
        public friend[] friend_list;

        /// <summary>
        /// Set only on failure; friend_list is then null.
        /// </summary>
        [XmlElementAttribute("error")]
        public Error error;
    }
}
