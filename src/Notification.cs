/*
 * Carries a named message from a sender with an optional payload; the two-argument constructor
 * leaves data null.
 */
using System;

[Serializable]
public class Notification
{
	public object sender;

	public string name;

	public object data;

	public Notification(object aSender, string aName)
	{
		this.sender = aSender;
		this.name = aName;
		this.data = null;
	}

	public Notification(object aSender, string aName, object aData)
	{
		this.sender = aSender;
		this.name = aName;
		this.data = aData;
	}
}
