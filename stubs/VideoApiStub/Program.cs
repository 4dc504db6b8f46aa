// A stand-in for the remote video service that YouTubeService calls: it answers GET /api2_rest
// with ut_response documents computed from an XML data file, so that the library runs and is
// tested without the real service.
// Usage: VideoApiStub http://127.0.0.1:5080 [data.xml]
using System.Collections.Specialized;
using System.Net;
using System.Xml.Linq;

var prefix = args[0].TrimEnd('/') + "/";
var data = XDocument.Load(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data.xml")).Root!;
var devIds = data.Elements("dev_id").Select(d => d.Value).ToHashSet();
var users = data.Elements("user").ToDictionary(u => (string)u.Attribute("id")!);
var videos = data.Elements("video").ToList();

var listener = new HttpListener();
listener.Prefixes.Add(prefix);
listener.Start();
Console.WriteLine("Listening on " + prefix);

while (true)
{
    var context = listener.GetContext();
    if (context.Request.Url!.AbsolutePath == "/api2_rest")
    {
        context.Response.ContentType = "text/xml";
        Answer(context.Request.QueryString).Save(context.Response.OutputStream);
    }
    else
    {
        context.Response.StatusCode = 404;
    }
    context.Response.Close();
}

XElement Answer(NameValueCollection query)
{
    if (!devIds.Contains(query["dev_id"] ?? ""))
        return Fail(2, "Unknown developer id");
    users.TryGetValue(query["user"] ?? "", out var user);
    switch (query["method"])
    {
        case "youtube.videos.get_details":
            var video = Video(query["video_id"]);
            return video != null
                ? Ok(new XElement("video_details", Fields(video), Rating(video),
                    new XElement("comment_list", video.Elements("comment").Select(c => new XElement("comment",
                        new XElement("author", (string?)c.Attribute("author")),
                        new XElement("text", c.Value),
                        new XElement("time", (string?)c.Attribute("time"))))),
                    new XElement("thumbnail_url", Thumbnail(video))))
                : Fail(4, "No video with that id");
        case "youtube.users.get_profile":
            return user == null ? NoUser() : Ok(new XElement("user_profile",
                user.Element("profile")!.Elements(),
                new XElement("video_upload_count", Uploads(user).Count()),
                new XElement("friend_count", user.Elements("friend").Count()),
                new XElement("favorite_video_count", user.Elements("favorite").Count())));
        case "youtube.videos.list_featured":
            return Ok(List(videos.Where(v => (bool?)v.Attribute("featured") == true)));
        case "youtube.users.list_favorite_videos":
            return user == null ? NoUser() : Ok(List(user.Elements("favorite").Select(f => Video(f.Value)!)));
        case "youtube.videos.list_by_tag":
            int.TryParse(query["page"], out var page);
            int.TryParse(query["per_page"], out var perPage);
            var tagged = videos.Where(v => ((string?)v.Element("tags") ?? "").Split(' ').Contains(query["tag"], StringComparer.OrdinalIgnoreCase));
            return Ok(List(tagged.Skip((page - 1) * perPage).Take(perPage)));
        case "youtube.videos.list_by_user":
            return user == null ? NoUser() : Ok(List(Uploads(user)));
        case "youtube.users.list_friends":
            return user == null ? NoUser() : Ok(new XElement("friend_list",
                user.Elements("friend").Select(f => users[f.Value]).Select(f => new XElement("friend",
                    new XElement("user", (string?)f.Attribute("id")),
                    new XElement("video_upload_count", Uploads(f).Count()),
                    new XElement("favorite_count", f.Elements("favorite").Count()),
                    new XElement("friend_count", f.Elements("friend").Count())))));
        default:
            return Fail(1, "Unknown method");
    }
}

XElement? Video(string? id) => videos.FirstOrDefault(v => (string?)v.Attribute("id") == id);

IEnumerable<XElement> Uploads(XElement user) =>
    videos.Where(v => (string?)v.Element("author") == (string)user.Attribute("id")!);

// The data's own elements of a video; ratings and comments are counted or listed apart.
IEnumerable<XElement> Fields(XElement video) =>
    video.Elements().Where(e => e.Name != "rating" && e.Name != "comment");

// rating_avg is left out when there are no ratings, since the client can't read it blank.
XElement?[] Rating(XElement video)
{
    var ratings = video.Elements("rating").Select(r => (decimal)r).ToList();
    return [new XElement("rating_count", ratings.Count),
        ratings.Count > 0 ? new XElement("rating_avg", Math.Round(ratings.Average(), 2)) : null];
}

string Thumbnail(XElement video) => prefix + "thumbs/" + (string)video.Attribute("id")! + ".jpg";

XElement List(IEnumerable<XElement> list) =>
    new XElement("video_list", list.Select(v => new XElement("video", Fields(v), Rating(v),
        new XElement("id", (string)v.Attribute("id")!),
        new XElement("url", prefix + "watch?v=" + (string)v.Attribute("id")!),
        new XElement("comment_count", v.Elements("comment").Count()),
        new XElement("thumbnail_url", Thumbnail(v)))));

XElement Ok(XElement payload) => new XElement("ut_response", new XAttribute("status", "ok"), payload);

XElement NoUser() => Fail(3, "No user with that name");

XElement Fail(int code, string description) =>
    new XElement("ut_response", new XAttribute("status", "fail"),
        new XElement("error", new XElement("code", code), new XElement("description", description)));
