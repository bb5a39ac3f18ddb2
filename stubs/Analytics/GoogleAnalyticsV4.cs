// Stand-in for Google Analytics for Unity (GoogleAnalyticsV4, global namespace): LogEvent only adds a line
// to AnalyticsEvent.Logged, "GoogleAnalyticsV4.LogEvent|category|action|label|value".
public class GoogleAnalyticsV4
{
    public static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        AnalyticsEvent.Log("GoogleAnalyticsV4.LogEvent", eventCategory, eventAction, eventLabel, value);
    }
}
