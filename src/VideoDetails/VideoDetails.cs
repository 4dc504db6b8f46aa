/*
 * Video detail data whose field names are also the XML element names, so renaming a field breaks
 * the mapping unless an attribute keeps the name.
 */
using System.Xml.Serialization;

namespace YouTube.API.VideoDetails
{
    public class VideoDetails
    {
        // Properties
        public string author;
        public string title;
        public decimal rating_avg;
        public int rating_count;
        public string tags;
        public string description;
        public int view_count;
        public long upload_time;
        public int length_seconds;

        // Element Properties
        [XmlArrayAttribute("comment_list"), XmlArrayItemAttribute("comment")]
        public Comment[] CommentList;

        /// <summary>
        /// Maps the thumbnail_url element onto the Pascal-cased field.
        /// </summary>
        [XmlElementAttribute("thumbnail_url")]
        public string ThumbnailUrl;
    }
}
