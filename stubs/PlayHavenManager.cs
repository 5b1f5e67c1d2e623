// Stand-in for PlayHaven's ad manager: it shows no ads and keeps each content request.
using System.Collections.Generic;

public class PlayHavenManager {
	public static PlayHavenManager instance = new PlayHavenManager();
	public readonly List<string> requests = new List<string>();

	public void ContentRequest (string placement) {
		requests.Add(placement);
	}
}
