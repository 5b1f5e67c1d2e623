// Stand-in for the Facebook SDK (FB, FBResult, Facebook.HttpMethod, Facebook.MiniJSON): no network
// and no real accounts. It keeps the players and their scores in memory, answers the Graph API
// paths that the game asks for, and keeps what is posted. A host may fill the players.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Facebook;
using UnityEngine;

namespace Facebook {
	public enum HttpMethod { GET, POST }

	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isGameShown);
	public delegate void FacebookDelegate (FBResult result);
}

namespace Facebook.MiniJSON {
	/// <summary>
	/// JSON read into Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long, double, bool or null.
	/// </summary>
	public static class Json {
		public static object Deserialize (string json) {
			if (json == null) return null;
			using (JsonDocument document = JsonDocument.Parse(json)) {
				return Value(document.RootElement);
			}
		}

		static object Value (JsonElement e) {
			long whole;
			switch (e.ValueKind) {
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Value(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Value).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out whole) ? (object)whole : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}

public class FBResult {
	public FBResult (string text, string error, Texture2D texture) {
		Text = text;
		Error = error;
		Texture = texture;
	}

	public string Text { get; private set; }
	public string Error { get; private set; }
	public Texture2D Texture { get; private set; }
}

public static class FB {
	public class Player {
		public string id, name;
		public int score;
	}

	public static string AppId = "100200300";
	// the account that Login signs in
	public static string UserId = "7001", UserName = "Player";
	public static readonly List<Player> players = new List<Player>();
	public static readonly List<WWWForm> photos = new List<WWWForm>();
	public static readonly List<string> feeds = new List<string>();

	public static bool IsLoggedIn { get; set; }

	public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse) {
		onInitComplete();
	}

	/// <summary>
	/// Login ignores the scope and signs the player in at once, with no dialog, unlike the SDK,
	/// which asks the user to log in and grant the permissions.
	/// </summary>
	public static void Login (string scope, FacebookDelegate callback) {
		IsLoggedIn = true;
		callback(new FBResult("{}", null, null));
	}

	public static void Logout () {
		IsLoggedIn = false;
	}

	public static void Feed (string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback) {
		if (Refused(callback)) return;
		feeds.Add(link);
		callback(new FBResult("{}", null, null));
	}

	/// <summary>
	/// The query and method are ignored here, so every form is kept in photos as if uploaded,
	/// whereas the SDK sends the form to the Graph path given.
	/// </summary>
	public static void API (string query, HttpMethod method, FacebookDelegate callback, WWWForm form) {
		if (Refused(callback)) return;
		photos.Add(form);
		callback(new FBResult("{}", null, null));
	}

	public static void API (string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null) {
		if (Refused(callback)) return;
		string path = query.TrimStart('/');
		if (method == HttpMethod.POST && path == "me/scores") {
			Player me = players.Find(p => p.id == UserId);
			if (me == null) players.Add(me = new Player { id = UserId, name = UserName });
			me.score = int.Parse(formData["score"]);
			callback(new FBResult("true", null, null));
		} else if (method == HttpMethod.GET && path == AppId + "/scores") {
			var data = players.OrderByDescending(p => p.score).Select(p => new { score = p.score, user = new { id = p.id, name = p.name } });
			callback(new FBResult(JsonSerializer.Serialize(new { data = data }), null, null));
		} else if (method == HttpMethod.GET && path.EndsWith("/picture")) {
			callback(new FBResult("", null, new Texture2D(50, 50, TextureFormat.RGB24, false)));
		} else {
			callback(new FBResult(null, "Unknown path " + query, null));
		}
	}

	/// <summary>
	/// A call made while nobody is logged in answers an error.
	/// </summary>
	static bool Refused (FacebookDelegate callback) {
		if (!IsLoggedIn) callback(new FBResult(null, "No user is logged in", null));
		return !IsLoggedIn;
	}
}
