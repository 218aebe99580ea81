// Plays Android and Firebase: starts the library's FirebaseMessagingService, delivers to it the
// events on standard input, a line each, and hands a tapped notification to RemotePushReceiver.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using EnCore.General;
using EnCore.PushNotifications.Android;
using EnCore.PushNotifications.Core;
using RemoteMessage = Firebase.Messaging.RemoteMessage;

/// <summary>
/// Registered as both handler and token service, so the library's callbacks come back here and
/// print lines starting with APP.
/// </summary>
class App : IPushNotificationsHandler, IPushNotificationService
{
	/// <summary>
	/// Receive intent of the last handled message, replayed by a tap line; null until a message
	/// arrives.
	/// </summary>
	Intent _receiveIntent;

	static void Main ()
	{
		var app = new App ();
		Service<IPushNotificationsHandler>.Register (app);
		Service<IPushNotificationService>.Register (app);
		var service = new FirebaseMessagingService ();
		service.OnCreate ();
		string line;
		while ((line = Console.ReadLine ()) is not null) {
			if (line.StartsWith ("token ")) {
				// Six characters drop the prefix, so "token abc" saves "abc".
				service.OnNewToken (line [6..]);
			} else if (line.StartsWith ("error ")) {
				service.OnSendError ("1", new Java.Lang.Exception (line [6..]));
			} else if (line == "tap") {
				new RemotePushReceiver ().OnReceive (Application.Context, app._receiveIntent);
			} else {
				var parts = line.Split ('|');
				// Other lines read as body|key=value|...: "Hi|a=1" gives body Hi and data {a: 1};
				// Split with a limit of two keeps any later '=' signs in the value.
				var data = parts.Skip (1).Select (p => p.Split ('=', 2)).ToDictionary (p => p [0], p => p [1]);
				// An empty first part means no notification, so GetNotification gives null.
				service.OnMessageReceived (new RemoteMessage (data, parts [0] == "" ? null : parts [0]));
			}
		}
		service.OnDestroy ();
	}

	public void SavePushToken (string token) => Console.WriteLine ("APP TOKEN " + token);

	public void HandlePushNotification (NotificationManagerCompat manager, RemoteMessage message, Intent receiveIntent, Context context)
	{
		var shown = new DataContainer { Body = message.GetNotification ()?.Body, Data = message.Data };
		// Joining the data prints each pair as [key, value], e.g. "APP SHOWS Hi [a, 1]".
		Console.WriteLine ($"APP SHOWS {shown.Body} {string.Join (" ", message.Data)}");
		_receiveIntent = receiveIntent;
	}

	public void OnRecieve (Context context, Intent intent) => Console.WriteLine ("APP TAPPED " + intent.Class.Name);

	public void OnError (Exception e) => Console.WriteLine ("APP ERROR " + e.Message);
}
