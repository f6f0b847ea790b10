// Stand-in for the analytics plugin: no hit leaves the machine; each is recorded as
// "category,action,label,value".
using System.Collections.Generic;

public class Analytics
{
	public static readonly Analytics gua = new Analytics();
	public readonly List<string> hits = new List<string>();

	public void sendEventHit(string eventCategory, string eventAction, string eventLabel, int eventValue)
	{
		hits.Add(eventCategory + "," + eventAction + "," + eventLabel + "," + eventValue);
	}
}
