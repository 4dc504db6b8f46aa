/*
 * One item of a video list, which XmlSerializer fills through its public properties, each a plain
 * wrapper over a private field. A property without an attribute uses its own name as the element
 * name. The others map underscored element names, so <length_seconds>95</length_seconds> sets
 * lengthseconds to 95. An absent element leaves the field at 0 or null.
 */
using System.Xml.Serialization;

namespace YouTube.API.VideoList
{
    public class video
    {

        private string _author;

        public string author
        {
            get { return _author; }
            set { _author = value; }
        }

        private string _id;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _title;

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        
        private string _description;

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _tags;

        public string tags
        {
            get { return _tags; }
            set { _tags = value; }
        }

        private string _url;

        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

        private int _lengthseconds;

        /// <summary>
        /// Element names are case-sensitive, so only length_seconds, not lengthseconds, fills this.
        /// </summary>
        [XmlElementAttribute("length_seconds")]
        public int lengthseconds
        {
            get { return _lengthseconds; }
            set { _lengthseconds = value; }
        }
        
        private long _viewcount;

        /// <summary>
        /// Held as long, so counts beyond int range still parse.
        /// </summary>
        [XmlElementAttribute("view_count")]
        public long viewcount
        {
            get { return _viewcount; }
            set { _viewcount = value; }
        }

        private long _uploadtime;

        /// <summary>
        /// Raw number from the XML; no conversion to a date happens here.
        /// </summary>
        [XmlElementAttribute("upload_time")]
        public long uploadtime
        {
            get { return _uploadtime; }
            set { _uploadtime = value; }
        }

        private int _commentcount;

        [XmlElementAttribute("comment_count")]
        public int commentcount
        {
            get { return _commentcount; }
            set { _commentcount = value; }
        }

        private string _thumbnailUrl;

        /// <summary>
        /// Maps thumbnail_url onto the camel-cased property.
        /// </summary>
        [XmlElementAttribute("thumbnail_url")]
        public string thumbnailUrl
        {
            get { return _thumbnailUrl; }
            set { _thumbnailUrl = value; }
        }
        
        private int _ratingcount;

        [XmlElementAttribute("rating_count")]
        public int ratingcount
        {
            get { return _ratingcount; }
            set { _ratingcount = value; }
        }

        private double _ratingavg;

        /// <summary>
        /// Parsed as double, so &lt;rating_avg&gt;4.5&lt;/rating_avg&gt; gives 4.5; text that isn't
        /// a number makes deserialization throw.
        /// </summary>
        [XmlElementAttribute("rating_avg")]
        public double ratingavg
        {
            get { return _ratingavg; }
            set { _ratingavg = value; }
        }
        
    }
}
