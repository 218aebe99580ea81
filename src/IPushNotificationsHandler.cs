/*
 * Callbacks that the Firebase service and receiver forward to: errors, received broadcasts, and
 * incoming messages.
 */
using Android.Content;
using Firebase.Messaging;
using AndroidX.Core.App;
using System;

namespace EnCore.PushNotifications.Android
{
	public interface IPushNotificationsHandler
	{
		void OnError (System.Exception e);
		void OnRecieve (Context context, Intent intent);
		void HandlePushNotification (NotificationManagerCompat manager, RemoteMessage message, Intent receiveIntent,
			Context context);
	}
}
