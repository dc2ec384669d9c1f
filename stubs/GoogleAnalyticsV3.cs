// Stand-in for Google Analytics for Unity (GoogleAnalyticsV3, EventHitBuilder): each hit is reported, none is sent.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession()
	{
		Engine.Report("Analytics session started");
	}

	public void LogScreen(string title)
	{
		Engine.Report("Analytics screen: " + title);
	}

	public void LogEvent(EventHitBuilder builder)
	{
		Engine.Report("Analytics event: " + builder.category + ", " + builder.action + ", " + builder.value);
	}
}

public class EventHitBuilder
{
	internal string category, action;
	internal long value;

	public EventHitBuilder SetEventCategory(string eventCategory)
	{
		category = eventCategory;
		return this;
	}

	public EventHitBuilder SetEventAction(string eventAction)
	{
		action = eventAction;
		return this;
	}

	public EventHitBuilder SetEventValue(long eventValue)
	{
		value = eventValue;
		return this;
	}
}
