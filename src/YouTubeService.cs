using System;
using System.Net;
using System.IO;
using System.Xml.Serialization;

using YouTube.API;



namespace YouTube.API
{
    /// <summary>
    /// Summary description for YouTubeService.
    /// </summary>
    public class YouTubeService
    {
        /// <summary>
        /// Every method appends its query to this one endpoint, so a new host changes them all.
        /// </summary>
        static readonly String YOUTUBEAPIURL = Environment.GetEnvironmentVariable("YOUTUBEAPIURL") ?? "http://www.youtube.com/api2_rest";

        /// <summary>
        /// Obtain list of Video Details by specifying param Video ID
        /// </summary>
        /// <param name="devId">Developer Id</param>
        /// <param name="videoId">The specified video ID</param>
        /// <returns>The details of the video</returns>
        public YouTube.API.VideoDetails.UTResponse VideosGetDetails(string devId, string videoId)
        {
            // Values are URL-encoded, so an id with '&' or spaces stays one value.
            string URL = string.Format("{0}?method={1}&dev_id={2}&video_id={3}", YOUTUBEAPIURL, "youtube.videos.get_details", WebUtility.UrlEncode(devId), WebUtility.UrlEncode(videoId));

            // GetResponse throws WebException on a transport failure or an HTTP error status,
            // before any parsing.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            YouTube.API.VideoDetails.UTResponse response;
            // Both using blocks close the stream and response even if deserialization throws.
            using(HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse())
            using(Stream responseStream = httpResponse.GetResponseStream())
            {
                // A new serializer is built on each call; this typed constructor is cached by the
                // framework.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(YouTube.API.VideoDetails.UTResponse));
                // Throws InvalidOperationException when the body is not a ut_response document.
                response = (YouTube.API.VideoDetails.UTResponse)xmlSerializer.Deserialize(responseStream);
            }
            // A service-side error still returns normally; callers must check error or status.
            return response;
        }

        //user/profile
        public YouTube.API.Users.UTResponse UserProfileGetDetails(string devId, string user)
        {
            // The user name is URL-encoded in the query, like every other parameter here.
            string URL = string.Format("{0}?method={1}&dev_id={2}&user={3}", YOUTUBEAPIURL, "youtube.users.get_profile", WebUtility.UrlEncode(devId), WebUtility.UrlEncode(user));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            YouTube.API.Users.UTResponse response;
            using (HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse())
            using (Stream responseStream = httpResponse.GetResponseStream())
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(YouTube.API.Users.UTResponse));
                response = (YouTube.API.Users.UTResponse)xmlSerializer.Deserialize(responseStream);
            }
            return response;
        }

        /// <summary>
        /// Get the list of featured Videos
        /// </summary>
        /// <param name="devId">The Developer Id</param>
        /// <returns>List of featured Videos</returns>
        public YouTube.API.VideoList.UTResponse VideosListFeatured(string devId)
        {
            // Only the developer key is sent; the service decides which videos count as featured.
            string URL = string.Format("{0}?method={1}&dev_id={2}", YOUTUBEAPIURL, "youtube.videos.list_featured", WebUtility.UrlEncode(devId));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            YouTube.API.VideoList.UTResponse response;
            using (HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse())
            using (Stream responseStream = httpResponse.GetResponseStream())
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(YouTube.API.VideoList.UTResponse));
                response = (YouTube.API.VideoList.UTResponse)xmlSerializer.Deserialize(responseStream);
            }
            return response;
        }

        /// <summary>
        /// Get Favorite Videos for a User
        /// </summary>
        /// <param name="devId">The Developer Id</param>
        /// <param name="userId">The UserId</param>
        /// <returns>List of Video for a particular user</returns>
        public YouTube.API.VideoList.UTResponse VideosListFavoriteVideos(string devId, string userId)
        {
            // Sends the user as the user parameter, the same as the profile and friends calls.
            string URL = string.Format("{0}?method={1}&dev_id={2}&user={3}", YOUTUBEAPIURL, "youtube.users.list_favorite_videos", WebUtility.UrlEncode(devId), WebUtility.UrlEncode(userId));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            YouTube.API.VideoList.UTResponse response;
            using (HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse())
            using (Stream responseStream = httpResponse.GetResponseStream())
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(YouTube.API.VideoList.UTResponse));
                response = (YouTube.API.VideoList.UTResponse)xmlSerializer.Deserialize(responseStream);
            }
            return response;
        }
        
        /// <summary>
        /// Get the list of Videos by Tag
        /// </summary>
        /// <param name="devId">The Developer Id</param>
        /// <param name="chosenTag">The chosen Tag</param>
        /// <param name="pageIndex">The Page number of the record</param>
        /// <param name="pageSize">Maximum Records per pages</param>
        /// <returns>List of Video for the chosen tag</returns>
        public YouTube.API.VideoList.UTResponse VideosListByTag(string devId, string chosenTag, int pageIndex, int pageSize)
        {
            // Paging values are passed through unchecked; zero or negative numbers reach the
            // service as they are.
            string URL = string.Format("{0}?method={1}&dev_id={2}&tag={3}&page={4}&per_page={5}", YOUTUBEAPIURL, "youtube.videos.list_by_tag", WebUtility.UrlEncode(devId), WebUtility.UrlEncode(chosenTag), pageIndex, pageSize);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            YouTube.API.VideoList.UTResponse response;
            using (HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse())
            using (Stream responseStream = httpResponse.GetResponseStream())
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(YouTube.API.VideoList.UTResponse));
                response = (YouTube.API.VideoList.UTResponse)xmlSerializer.Deserialize(responseStream);
            }
            return response;

        }

        /// <summary>
        /// Get the list of videos by user
        /// </summary>
        /// <param name="devId">The Developer Id</param>
        /// <param name="userId">The UserId</param>
        /// <returns>List of Video for a particular user</returns>
        public YouTube.API.VideoList.UTResponse VideosGetVideoListByUser(string devId, string userId)
        {
            // Same request pattern as the other list calls; only the method name differs.
            string URL = string.Format("{0}?method={1}&dev_id={2}&user={3}", YOUTUBEAPIURL, "youtube.videos.list_by_user", WebUtility.UrlEncode(devId), WebUtility.UrlEncode(userId));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            YouTube.API.VideoList.UTResponse response;
            using (HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse())
            using (Stream responseStream = httpResponse.GetResponseStream())
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(YouTube.API.VideoList.UTResponse));
                response = (YouTube.API.VideoList.UTResponse)xmlSerializer.Deserialize(responseStream);
            }
            return response;
        }

        /// <summary>
        /// Get the list of friends by user
        /// </summary>
        /// <param name="devId">The Developer Id</param>
        /// <param name="userId">The UserId</param>
        /// <returns>List of friends for a particular user</returns>
        public YouTube.API.Friends.UTResponse FriendsGetByUser(string devId, string userId)
        {
            // A failed lookup comes back in error, with friend_list left null.
            string URL = string.Format("{0}?method={1}&dev_id={2}&user={3}", YOUTUBEAPIURL, "youtube.users.list_friends", WebUtility.UrlEncode(devId), WebUtility.UrlEncode(userId));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            YouTube.API.Friends.UTResponse response;
            
            using (HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse())
            using (Stream responseStream = httpResponse.GetResponseStream())
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(YouTube.API.Friends.UTResponse));
                response = (YouTube.API.Friends.UTResponse)xmlSerializer.Deserialize(responseStream);
            }
            return response;
        }
    }

    /// <summary>
    /// Class that represents a Error
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Backing fields are plain; the properties add no checks.
        /// </summary>
        private int _code;

        public int code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _description;

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
