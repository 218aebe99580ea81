/*
 * Drives the library's FirebaseMessagingService directly, with the test class registered as both
 * push handler and token service so every callback lands in its fields, and console output
 * captured to check logging. xUnit builds a fresh instance for each test, so lists start empty and
 * registration is renewed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using EnCore.General;
using EnCore.PushNotifications.Core;
using Firebase.Messaging;
using Xunit;

namespace EnCore.PushNotifications.Android.Tests
{
	public class PushNotificationsTests : IPushNotificationsHandler, IPushNotificationService
	{
		readonly FirebaseMessagingService _service = new ();
		readonly StringWriter _log = new ();
		/// <summary>
		/// One entry per handler call: manager, message, the intent's Class and context, keeping
		/// the type rather than the intent so tests can compare it.
		/// </summary>
		readonly List<object []> _handled = new ();
		readonly List<System.Exception> _errors = new ();
		/// <summary>
		/// When set, the handler throws it after recording the call, to show such exceptions reach
		/// OnError.
		/// </summary>
		System.Exception _toThrow;
		string _token;
		(Context, Intent) _received;

		public PushNotificationsTests ()
		{
			Service<IPushNotificationsHandler>.Register (this);
			Service<IPushNotificationService>.Register (this);
			Console.SetOut (_log);
		}

		void IPushNotificationService.SavePushToken (string token) => _token = token;

		void IPushNotificationsHandler.OnError (System.Exception e) => _errors.Add (e);

		void IPushNotificationsHandler.OnRecieve (Context context, Intent intent) => _received = (context, intent);

		void IPushNotificationsHandler.HandlePushNotification (NotificationManagerCompat manager, RemoteMessage message, Intent intent, Context context)
		{
			_handled.Add ([manager, message, intent.Class, context]);
			if (_toThrow is not null) {
				throw _toThrow;
			}
		}

		[Fact]
		public void NewTokenReachesSavePushToken ()
		{
			_service.OnNewToken ("abc");
			Assert.Equal ("abc", _token);
		}

		[Fact]
		public void MessagesReachHandlerAndAreLogged ()
		{
			var message = new RemoteMessage (new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" }, "Hello");
			var empty = new RemoteMessage (null, null);
			_service.OnMessageReceived (message);
			_service.OnMessageReceived (empty);

			Assert.Empty (_errors);
			// The manager is taken from the first call; the second entry must hold that same
			// object, so one manager serves both messages.
			var manager = _handled [0] [0];
			Assert.Equal<object []> ([[manager, message, typeof (RemotePushReceiver), _service], [manager, empty, typeof (RemotePushReceiver), _service]], _handled);
			// Each data pair logs as key, three spaces, value; a message with no data and no
			// notification logs only the header.
			Assert.Equal ("FIREBASE MESSAGE RECEIVED\na   1\nb   2\nNOTIFICATION BODY: Hello\nFIREBASE MESSAGE RECEIVED\n", _log.ToString ());
		}

		[Fact]
		public void ErrorsReachOnError ()
		{
			_toThrow = new InvalidOperationException ();
			_service.OnMessageReceived (new RemoteMessage (null, "Hi"));
			var sendError = new Java.Lang.Exception ("timeout");
			_service.OnSendError ("1", sendError);
			// The handler's exception comes first, then the send error, in call order.
			Assert.Equal ([_toThrow, sendError], _errors);
		}

		[Fact]
		public void ReceiverHandsEventToRegisteredHandler ()
		{
			var intent = new Intent (Application.Context, typeof (RemotePushReceiver));
			new RemotePushReceiver ().OnReceive (_service, intent);
			Assert.Equal ((_service, intent), _received);
		}
	}
}
