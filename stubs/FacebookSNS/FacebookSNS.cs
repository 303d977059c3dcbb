// Stand-in for the FacebookSNS plugin (Facebook sign-in and posts): no network. Login signs in the
// local user named by GAME_FB_USER_ID and GAME_FB_USER_NAME (README's Settings; GAME_FB_USER_ID set
// empty means no user, so login and posts fail); posts are recorded in Posts. Results reach the game
// through the project's FacebookSNSListener.
using System;
using System.Collections.Generic;

public class FacebookSNSUser
{
    public string id;
    public string name;
    /// <summary>The profile page's address.</summary>
    public string profile;
}

public class FacebookSNS
{
    static FacebookSNS instance;
    static readonly List<string> posts = new List<string>();

    /// <summary>A login succeeded and the user's info arrived.</summary>
    public static event Action<FacebookSNSUser> OnUserInfoArrived;
    public static event Action<string> OnLoginFailed;
    public static event Action OnLoggedOut;
    public static event Action OnStoryPosted;
    public static event Action OnImagePosted;
    public static event Action<string> OnImagePostFailed;

    public static FacebookSNS Instance()
    {
        if (instance == null) instance = new FacebookSNS();
        return instance;
    }

    /// <summary>The logged-in user; null when none.</summary>
    public static FacebookSNSUser User { get; private set; }
    /// <summary>What was posted, one line a post.</summary>
    public static IList<string> Posts { get { return posts.AsReadOnly(); } }

    /// <summary>The user the settings name; null when GAME_FB_USER_ID is set empty.</summary>
    static FacebookSNSUser LocalUser()
    {
        string id = Environment.GetEnvironmentVariable("GAME_FB_USER_ID");
        if (id == null) id = "100000000000001";
        if (id.Length == 0) return null;
        string name = Environment.GetEnvironmentVariable("GAME_FB_USER_NAME");
        FacebookSNSUser u = new FacebookSNSUser();
        u.id = id;
        u.name = string.IsNullOrEmpty(name) ? "Local Player" : name;
        u.profile = "https://www.facebook.com/" + id;
        return u;
    }

    public void Login()
    {
        User = LocalUser();
        if (User == null)
        {
            if (OnLoginFailed != null) OnLoginFailed("no user");
        }
        else if (OnUserInfoArrived != null) OnUserInfoArrived(User);
    }

    public void Logout()
    {
        User = null;
        if (OnLoggedOut != null) OnLoggedOut();
    }

    /// <summary>Posts a story through the feed dialog, as the local user; with no user the dialog is left unposted.</summary>
    public void PostStoryWithFeedDialog(string to, string name, string caption, string description, string link, string picture, string source)
    {
        FacebookSNSUser u = User ?? LocalUser();
        if (u == null) return;
        posts.Add("story by " + u.id + ": " + name + " | " + caption + " | " + description + " | " + link + " | " + picture);
        if (OnStoryPosted != null) OnStoryPosted();
    }

    /// <summary>Posts an image with a message, as the local user.</summary>
    public void PostImage(byte[] image, string message)
    {
        FacebookSNSUser u = User ?? LocalUser();
        if (u == null)
        {
            if (OnImagePostFailed != null) OnImagePostFailed("no user");
            return;
        }
        posts.Add("image by " + u.id + " (" + image.Length + " bytes): " + message);
        if (OnImagePosted != null) OnImagePosted();
    }
}
