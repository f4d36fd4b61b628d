/*
 * Sends named notifications to the components registered for them: each observer gets
 * SendMessage(name, notification), so a method of that name with a Notification parameter or with
 * none is reached. Observers that were destroyed are dropped; one is registered once per name.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
	private static NotificationCenter defaultCenter;

	private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>> ();

	public static NotificationCenter DefaultCenter ()
	{
		if (defaultCenter == null) {
			defaultCenter = new NotificationCenter ();
		}
		return defaultCenter;
	}

	public void AddObserver (Component observer, string name)
	{
		if (!notifications.ContainsKey (name)) {
			notifications [name] = new List<Component> ();
		}
		if (!notifications [name].Contains (observer)) {
			notifications [name].Add (observer);
		}
	}

	public void PostNotification (Component aSender, string aName)
	{
		PostNotification (aSender, aName, null);
	}

	public void PostNotification (Component aSender, string aName, object aData)
	{
		List<Component> observers;
		if (!notifications.TryGetValue (aName, out observers)) {
			return;
		}
		observers.RemoveAll (observer => !observer);
		Notification notification = new Notification (aSender, aName, aData);
		foreach (Component observer in observers.ToArray ()) {
			observer.SendMessage (aName, notification, SendMessageOptions.DontRequireReceiver);
		}
	}
}
