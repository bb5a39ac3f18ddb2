using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Posts named notifications to the components that observe the name. Each observer gets the
/// Notification through SendMessage(name, notification), so a handler takes the Notification or
/// no argument at all.
/// </summary>
public class NotificationCenter
{
    private static NotificationCenter defaultCenter;

    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
            {
                defaultCenter = new NotificationCenter();
            }
            return defaultCenter;
        }
    }

    private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
        List<Component> observers;
        if (!notifications.TryGetValue(name, out observers))
        {
            observers = new List<Component>();
            notifications[name] = observers;
        }
        if (!observers.Contains(observer))
        {
            observers.Add(observer);
        }
    }

    public void PostNotification(Component aSender, string aName)
    {
        PostNotification(aSender, aName, null);
    }

    public void PostNotification(Component aSender, string aName, Hashtable aData)
    {
        List<Component> observers;
        if (!notifications.TryGetValue(aName, out observers))
        {
            return;
        }
        Notification note = new Notification(aSender, aName, aData);
        // Destroyed observers are dropped; a handler may add observers while this runs, so a copy
        // is walked.
        observers.RemoveAll(o => o == null);
        foreach (Component observer in observers.ToArray())
        {
            observer.SendMessage(aName, note, SendMessageOptions.DontRequireReceiver);
        }
    }

    public class Notification
    {
        public Component sender;
        public string name;
        public Hashtable data;

        public Notification(Component aSender, string aName, Hashtable aData)
        {
            sender = aSender;
            name = aName;
            data = aData;
        }
    }
}
