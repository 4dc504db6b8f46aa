/*
 * One comment_list entry; author, text and time are read as raw strings.
 */
namespace YouTube.API.VideoDetails
{
    public class Comment
    {
        // Properties
        public string author;
        public string text;
        public string time;
    }
}
