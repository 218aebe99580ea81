/*
 * Receives Firebase Cloud Messaging events and forwards them to handlers resolved through
 * Service<T>.GetInstance. New tokens are saved through IPushNotificationService, while send errors
 * and any exception raised while handling a message go to the handler's OnError. For each received
 * message it logs the data pairs and the notification body, builds an intent aimed at
 * RemotePushReceiver, and passes it to HandlePushNotification together with a notification
 * manager. RemotePushReceiver passes the broadcasts it receives to the same handler's OnRecieve.
 */
using Android.App;
using Android.Content;
using EnCore.PushNotifications.Core;
using Firebase.Messaging;
using AndroidX.Core.App;
using EnCore.General;
using EnCore.SystemExtensions;
using Java.Lang;
using System;

namespace EnCore.PushNotifications.Android
{
	/// <summary>
	/// Firebase message is present here.
	/// </summary>
	[Service(Exported = true)]
	[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class FirebaseMessagingService : Firebase.Messaging.FirebaseMessagingService
	{
		// Created on the first received message, then reused for later messages on this service
		// instance.
		NotificationManagerCompat _notificationManager;

		public FirebaseMessagingService ()
		{
		}

		// Used by the Android runtime when it wraps an existing Java object instead of
		// constructing a new one.
		protected FirebaseMessagingService (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// GetInstance is called on every access, and this class caches nothing.
		IPushNotificationsHandler PushNotificationsHandler => Service<IPushNotificationsHandler>.GetInstance ();

		IPushNotificationService PushNotificationService => Service<IPushNotificationService>.GetInstance ();

		/// <summary>
		/// Firebase service is created.
		/// </summary>
		public override void OnCreate ()
		{
			Log.Message ("FIREBASE SERVICE OnCreate");
			base.OnCreate ();
		}

		/// <summary>
		/// Firebase service is destroyed.
		/// </summary>
		public override void OnDestroy ()
		{
			Log.Message ("FIREBASE SERVICE OnDestroy");
			base.OnDestroy ();
		}

		public override void OnNewToken (string token)
		{
			Log.Message ("FIREBASE TOKEN REFRESHED");
			// The token is stored before the base call runs.
			PushNotificationService.SavePushToken (token);
			base.OnNewToken (token);
		}

		public override void OnSendError (string msgId, Java.Lang.Exception exception)
		{
			base.OnSendError (msgId, exception);
			PushNotificationsHandler.OnError (exception);
		}

		/// <summary>
		/// Called when a message is received.
		/// </summary>
		/// <param name="message">Remote message received.</param>
		public override void OnMessageReceived (RemoteMessage message)
		{
			Log.Message ("FIREBASE MESSAGE RECEIVED");
			try {
				if (!message.Data.IsNullOrEmpty ()) {
					foreach (var item in message.Data) {
						Log.Message (item.Key + "   " + item.Value);
					}
				}
				var remoteNotification = message.GetNotification ();
				if (remoteNotification is not null && remoteNotification.Body is not null) {
					Log.Message ("NOTIFICATION BODY: " + remoteNotification.Body);
				}
				// An explicit intent for RemotePushReceiver, which the handler can attach to what
				// it builds from the message.
				var receiveIntent = new Intent (Application.Context, typeof (RemotePushReceiver));
				if (_notificationManager is null) {
					_notificationManager = NotificationManagerCompat.From (this);
				}
				PushNotificationsHandler.HandlePushNotification (_notificationManager, message, receiveIntent, this);
			}
			catch (System.Exception e) {
				// Catching here keeps a failure in logging or in the handler from escaping the
				// Firebase callback.
				PushNotificationsHandler.OnError (e);
			}
		}
	}

	/// <summary>
	/// Call back when notification is received while app is in background.
	/// </summary>
	[BroadcastReceiver]
	public class RemotePushReceiver : BroadcastReceiver
	{
		public RemotePushReceiver (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{

		}

		public RemotePushReceiver ()
		{
		}

		public override void OnReceive (Context context, Intent intent)
		{
			// Handling is delegated entirely to the resolved handler.
			Service<IPushNotificationsHandler>.GetInstance ()
				.OnRecieve (context, intent);
		}
	}
}
