// Stand-in for the native Share plug-in: the share request is reported, nothing is shared.
using UnityEngine;

public class Share
{
	public static void CallShare(string title, string subject, string text)
	{
		Engine.Report("Share: " + title + "|" + subject + "|" + text);
	}
}
