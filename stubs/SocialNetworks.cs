// Stand-in for the outside share plugin: logs what would be shared.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Debug.Log("Share: " + title + " " + url);
	}
}
