// Stand-in for the analytics service (AnalyticsEvent, GoogleAnalyticsV4; global namespace): each call only
// adds a line to AnalyticsEvent.Logged, "Method|arg|arg...", oldest first.
using System;
using System.Collections.Generic;

public static class AnalyticsEvent
{
    public static readonly List<string> Logged = new List<string>();

    internal static void Log(string name, params object[] args)
    {
        Logged.Add(name + "|" + string.Join("|", args));
    }

    /// <summary>Runs the logging action only when analytics is on for the caller.</summary>
    public static void CheckLogEvent(bool isUseAnalytics, Action logAction)
    {
        if (isUseAnalytics && logAction != null)
        {
            logAction();
        }
    }

    public static void LogEvent(string eventName)
    {
        Log("LogEvent", eventName);
    }

    public static void LogItemClickEvent(string item)
    {
        Log("LogItemClickEvent", item);
    }

    public static void LogItemShowEvent(string item)
    {
        Log("LogItemShowEvent", item);
    }

    public static void LogItemSuccessEvent(string item)
    {
        Log("LogItemSuccessEvent", item);
    }

    public static void LogUnlockItemClickEvent(string item, string way)
    {
        Log("LogUnlockItemClickEvent", item, way);
    }

    public static void LogUnlockItemSuccessEvent(string item, string way)
    {
        Log("LogUnlockItemSuccessEvent", item, way);
    }

    public static void LogUnlockGameModeClick(string mode, string way)
    {
        Log("LogUnlockGameModeClick", mode, way);
    }

    public static void LogUnlockGameModeSuccess(string mode, string way)
    {
        Log("LogUnlockGameModeSuccess", mode, way);
    }
}
