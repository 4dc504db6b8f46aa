/*
 * One entry of a friend list, filled from XML elements of the same name.
 */
namespace YouTube.API.Friends
{
    public class friend
    {
        public string user;
        public int video_upload_count;
        public int favorite_count;
        public int friend_count;
    }
}
