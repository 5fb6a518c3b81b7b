// Stand-in for the local notifications plug-in: each notification asked for is recorded and
// logged; the device shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public static readonly List<string> Scheduled = new List<string>();

	public static void SendNotification(int id, TimeSpan delay, string title, string message)
	{
		string line = "#" + id + " in " + delay + ": " + title + " - " + message;
		Scheduled.Add(line);
		Debug.Log("Notification " + line);
	}
}
