/*
 * Holds a user profile filled by XmlSerializer, each public field or property matching the XML
 * element of the same name; a missing element leaves its default value, such as 0 or null.
 */
namespace YouTube.API.Users
{
    /// <summary>
    /// Element text must be exactly m or f; any other value makes deserialization throw.
    /// </summary>
    public enum gender
    {
        m,
        f
    }

    public enum relationship
    {
        single,
        taken,
        open
    }

    public class UserProfile
    {

        private string _first_name;

        public string first_name
        {
            get { return _first_name; }
            set { _first_name = value; }
        }


        public string last_name;


        private int _age;

        public int age
        {
            get { return _age; }
            set { _age = value; }
        }

        public string about_me;
        
        public int video_upload_count;
        public int video_watch_count;
        public string homepage;
        public string hometown;

        public gender gender;
        public string occupations;
        public string companies;
        public string city;
        public string country;
        public string books;
        public string hobbies;
        public string movies;
        /// <summary>
        /// Read as raw text, so any relationship string is accepted here.
        /// </summary>
        public string relationship;

        public int friend_count;
        public int favorite_video_count;
        public bool currently_on;

    }
}
