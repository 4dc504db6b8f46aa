using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace YouTube.API.Tests
{
    /// <summary>
    /// Starts the stand-in service on a free 127.0.0.1 port with its data.xml and points
    /// YOUTUBEAPIURL at it; ends it after the tests.
    /// </summary>
    public class StubService : IDisposable
    {
        readonly Process stub;

        public StubService()
        {
            // Binding port 0 lets the OS pick a free port; stopping the probe releases that port
            // so the stub can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var start = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "VideoApiStub.dll"), url })
            {
                // Needed so the constructor can read the stub's first output line; reading
                // StandardOutput without a redirect throws.
                RedirectStandardOutput = true
            };
            stub = Process.Start(start)!;
            stub.StandardOutput.ReadLine(); // "Listening on ..." once it takes requests
            // The stub answers only the /api2_rest path and gives 404 for any other, so the path
            // is appended here.
            Environment.SetEnvironmentVariable("YOUTUBEAPIURL", url + "/api2_rest");
        }

        public void Dispose()
        {
            // The stub loops on requests forever and never exits by itself, so it has to be
            // killed.
            stub.Kill();
            stub.Dispose();
        }
    }

    public class YouTubeServiceTests : IClassFixture<StubService>
    {
        const string DevId = "DEVKEY1";
        /// <summary>
        /// Field initializers run for each test instance, after the fixture already exists, so this
        /// service sees the URL set above.
        /// </summary>
        readonly YouTubeService service = new YouTubeService();

        /// <summary>
        /// The parameter is unused; it only receives the shared fixture.
        /// </summary>
        public YouTubeServiceTests(StubService stub) { }

        /// <summary>
        /// Checks for success before reading ids, and keeps the stub's order so tests can compare
        /// whole sequences.
        /// </summary>
        static string[] Ids(VideoList.UTResponse response)
        {
            Assert.Equal("ok", response.status);
            Assert.Null(response.error);
            return response.video_list.Select(v => v.id).ToArray();
        }

        [Fact]
        public void VideosGetDetails_ReturnsVideoWithComments()
        {
            var response = service.VideosGetDetails(DevId, "v1");

            Assert.Equal("ok", response.status);
            var details = response.videoDetails;
            Assert.Equal("Robin at dawn", details.title);
            Assert.Equal("alice", details.author);
            // The stub averages the video's rating elements and rounds the result to two decimal
            // places.
            Assert.Equal(4.5m, details.rating_avg);
            Assert.Equal(2, details.rating_count);
            Assert.Equal(95, details.length_seconds);
            Assert.Equal(1160000000L, details.upload_time);
            // Comments come back in the order they appear under the video in the data.
            Assert.Equal(new[] { "bob", "carol" }, details.CommentList.Select(c => c.author));
            Assert.Equal("Lovely song.", details.CommentList[0].text);
            Assert.EndsWith("/thumbs/v1.jpg", details.ThumbnailUrl);
        }

        [Fact]
        public void UserProfileGetDetails_ReturnsProfileWithCounts()
        {
            var response = service.UserProfileGetDetails(DevId, "alice");

            Assert.Equal("ok", response.status);
            var profile = response.userprofile;
            Assert.Equal("Alice", profile.first_name);
            Assert.Equal(29, profile.age);
            Assert.Equal(Users.gender.f, profile.gender);
            Assert.Equal("taken", profile.relationship);
            Assert.True(profile.currently_on);
            // The stub counts uploads as videos whose author element equals the user id, and
            // counts friends and favorites from the user's child elements.
            Assert.Equal(3, profile.video_upload_count);
            Assert.Equal(2, profile.friend_count);
            Assert.Equal(2, profile.favorite_video_count);
        }

        [Fact]
        public void VideosListFeatured_ReturnsFeaturedVideos()
        {
            var response = service.VideosListFeatured(DevId);

            Assert.Equal(new[] { "v1", "v3" }, Ids(response));
            var first = response.video_list[0];
            Assert.Equal(1520, first.viewcount);
            Assert.Equal(2, first.commentcount);
            Assert.Equal(4.5, first.ratingavg);
        }

        [Fact]
        public void VideosListFavoriteVideos_ReturnsUsersFavorites()
        {
            Assert.Equal(new[] { "v3", "v5" }, Ids(service.VideosListFavoriteVideos(DevId, "alice")));
        }

        [Fact]
        public void VideosListByTag_PagesThroughTaggedVideos()
        {
            // Paging skips (page - 1) * perPage matches: page 1 of size 2 skips 0 and takes 2, and
            // page 2 skips 2 and takes the next 2. Tags are matched case-insensitively as
            // space-separated words.
            Assert.Equal(new[] { "v1", "v2" }, Ids(service.VideosListByTag(DevId, "birds", 1, 2)));
            Assert.Equal(new[] { "v4", "v5" }, Ids(service.VideosListByTag(DevId, "birds", 2, 2)));
            // The '&' only reaches the stub intact if the client escapes it in the query string;
            // otherwise the tag would be cut to "fish".
            Assert.Equal(new[] { "v5" }, Ids(service.VideosListByTag(DevId, "fish&chips", 1, 2)));
        }

        [Fact]
        public void VideosGetVideoListByUser_ReturnsUsersUploads()
        {
            var response = service.VideosGetVideoListByUser(DevId, "alice");

            Assert.Equal(new[] { "v1", "v2", "v4" }, Ids(response));
            // Index 1 is v2, the second of alice's uploads listed above.
            Assert.Equal(210, response.video_list[1].lengthseconds);
        }

        [Fact]
        public void FriendsGetByUser_ReturnsFriendsWithCounts()
        {
            var response = service.FriendsGetByUser(DevId, "alice");

            Assert.Equal("ok", response.status);
            Assert.Equal(new[] { "bob", "carol" }, response.friend_list.Select(f => f.user));
            // Bob's counts are computed from bob's own user record, not from alice's.
            var bob = response.friend_list[0];
            Assert.Equal(1, bob.video_upload_count);
            Assert.Equal(1, bob.favorite_count);
            Assert.Equal(1, bob.friend_count);
        }

        [Fact]
        public void RefusedCalls_ReturnErrorAndNoPayload()
        {
            // Code 4 means the developer id and method were valid but no video has that id.
            var details = service.VideosGetDetails(DevId, "nosuchvideo");
            Assert.Equal("fail", details.status);
            Assert.Equal(4, details.error.code);
            Assert.Equal("No video with that id", details.error.description);
            Assert.Null(details.videoDetails);

            // The developer id is checked before anything else, so an unknown key gives code 2
            // even for a real user.
            var profile = service.UserProfileGetDetails("badkey", "alice");
            Assert.Equal("fail", profile.status);
            Assert.Equal(2, profile.error.code);
            Assert.Null(profile.userprofile);

            var videos = service.VideosGetVideoListByUser(DevId, "nobody");
            // Code 3 means an unknown user, and the payload list stays null rather than empty.
            Assert.Equal(3, videos.error.code);
            Assert.Null(videos.video_list);

            var friends = service.FriendsGetByUser(DevId, "nobody");
            Assert.Equal(3, friends.error.code);
            Assert.Null(friends.friend_list);
        }
    }
}
