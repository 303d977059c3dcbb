using UnityEngine;

/// <summary>
/// Relays the Facebook plugin's callbacks into the static fields below, which the menu and the
/// race poll. A reader moves a flag from 1 to 2 once it has used it (a failure flag back to 0).
/// </summary>
public class FacebookSNSListener : MonoBehaviour {

	/// <summary>
	/// Set to 1 when the logged-in user's info arrives (the three strings below); the readers move
	/// it to 2. A logout sets it back to 0.
	/// </summary>
	static public int g_n_UserInfoArrived;
	static public string g_str_User_ID = string.Empty;
	static public string g_str_User_Name = string.Empty;
	static public string g_str_User_Profile = string.Empty;
	/// <summary>
	/// Set to 1 when a login fails; the race sets it back to 0.
	/// </summary>
	static public int g_n_loginFail;
	/// <summary>
	/// Set to 1 when a story is posted; the menu moves it to 2.
	/// </summary>
	static public int g_n_storypost;
	/// <summary>
	/// Set to 1 when an image is posted; the race moves it to 2.
	/// </summary>
	static public int g_n_imagepost;
	/// <summary>
	/// Set to 1 when an image post fails; the race sets it back to 0 and posts again.
	/// </summary>
	static public int g_n_imagepostfail;

	void OnEnable() {
		FacebookSNS.OnUserInfoArrived += OnUserInfoArrived;
		FacebookSNS.OnLoginFailed += OnLoginFailed;
		FacebookSNS.OnLoggedOut += OnLoggedOut;
		FacebookSNS.OnStoryPosted += OnStoryPosted;
		FacebookSNS.OnImagePosted += OnImagePosted;
		FacebookSNS.OnImagePostFailed += OnImagePostFailed;
	}

	void OnDisable() {
		FacebookSNS.OnUserInfoArrived -= OnUserInfoArrived;
		FacebookSNS.OnLoginFailed -= OnLoginFailed;
		FacebookSNS.OnLoggedOut -= OnLoggedOut;
		FacebookSNS.OnStoryPosted -= OnStoryPosted;
		FacebookSNS.OnImagePosted -= OnImagePosted;
		FacebookSNS.OnImagePostFailed -= OnImagePostFailed;
	}

	void OnUserInfoArrived(FacebookSNSUser user) {
		g_str_User_ID = user.id;
		g_str_User_Name = user.name;
		g_str_User_Profile = user.profile;
		g_n_UserInfoArrived = 1;
	}

	void OnLoginFailed(string err) {
		Debug.Log(GetType().ToString() + " - OnLoginFailed() Fired. Error: " + err);
		g_n_loginFail = 1;
	}

	void OnLoggedOut() {
		g_n_UserInfoArrived = 0;
	}

	void OnStoryPosted() {
		g_n_storypost = 1;
	}

	void OnImagePosted() {
		g_n_imagepost = 1;
	}

	void OnImagePostFailed(string err) {
		Debug.Log(GetType().ToString() + " - OnImagePostFailed() Fired. Error: " + err);
		g_n_imagepostfail = 1;
	}
}
