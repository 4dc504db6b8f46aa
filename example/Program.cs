// Makes one YouTubeService call, chosen by the first argument, and prints what came back:
//   details DEVID VIDEOID | profile DEVID USER | featured DEVID | favorites DEVID USER
//   tag DEVID TAG PAGE PERPAGE | user DEVID USER | friends DEVID USER
using System.Reflection;
using YouTube.API;

var service = new YouTubeService();
string devId = args[1];
switch (args[0])
{
    case "details":
        var details = service.VideosGetDetails(devId, args[2]);
        Print(details.status, details.error, details.videoDetails);
        foreach (var comment in details.videoDetails?.CommentList ?? [])
            Console.WriteLine("comment: " + Fields(comment));
        break;
    case "profile":
        var profile = service.UserProfileGetDetails(devId, args[2]);
        Print(profile.status, profile.error, profile.userprofile);
        break;
    case "featured":
        PrintList(service.VideosListFeatured(devId));
        break;
    case "favorites":
        PrintList(service.VideosListFavoriteVideos(devId, args[2]));
        break;
    case "tag":
        PrintList(service.VideosListByTag(devId, args[2], int.Parse(args[3]), int.Parse(args[4])));
        break;
    case "user":
        PrintList(service.VideosGetVideoListByUser(devId, args[2]));
        break;
    case "friends":
        var friends = service.FriendsGetByUser(devId, args[2]);
        Print(friends.status, friends.error, friends.friend_list);
        break;
}

void PrintList(YouTube.API.VideoList.UTResponse response) => Print(response.status, response.error, response.video_list);

// The status, then the error or else each returned object on a line of its own.
void Print(string status, Error error, object payload)
{
    Console.WriteLine("status: " + status);
    if (error != null)
        Console.WriteLine($"error {error.code}: {error.description}");
    else if (payload is Array items)
        foreach (var item in items) Console.WriteLine(Fields(item));
    else if (payload != null)
        Console.WriteLine(Fields(payload));
}

// Every public field and property but the arrays, as name=value.
string Fields(object item) => string.Join(", ", item.GetType().GetMembers()
    .Select(m => m switch
    {
        FieldInfo f when !f.FieldType.IsArray => $"{f.Name}={f.GetValue(item)}",
        PropertyInfo p => $"{p.Name}={p.GetValue(item)}",
        _ => null
    })
    .Where(text => text != null));
