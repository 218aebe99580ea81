// Stand-in for .NET for Android, Firebase Messaging and AndroidX, which are not served here:
// only the members that src/ calls.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer }
}

namespace Android.Content
{
	public class Context
	{
	}

	public class Intent
	{
		public Intent (Context context, Type type)
		{
			Class = type;
		}

		/// <summary>
		/// Returns the Type given to the constructor here; in .NET for Android, Class comes from
		/// Java.Lang.Object and gives the Java class of the Intent object itself.
		/// </summary>
		public Type Class { get; }
	}

	public abstract class BroadcastReceiver
	{
		public BroadcastReceiver ()
		{
		}

		protected BroadcastReceiver (nint javaReference, Runtime.JniHandleOwnership transfer)
		{
		}

		public abstract void OnReceive (Context context, Intent intent);
	}

	public class BroadcastReceiverAttribute : Attribute
	{
	}
}

namespace Android.App
{
	public class Application
	{
		/// <summary>
		/// One fixed plain Context here, where .NET for Android gives the running app's context.
		/// </summary>
		public static Context Context { get; } = new Context ();
	}

	public class Service : Context
	{
		public virtual void OnCreate ()
		{
		}

		public virtual void OnDestroy ()
		{
		}
	}

	public class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
	}

	public class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions)
		{
		}
	}
}

namespace Java.Lang
{
	public class Exception : System.Exception
	{
		public Exception (string message) : base (message)
		{
		}
	}
}

namespace Firebase.Messaging
{
	public class RemoteMessage (IDictionary<string, string> data, string body)
	{
		public IDictionary<string, string> Data { get; } = data;

		public Notification GetNotification ()
		{
			return body is null ? null : new Notification (body);
		}

		public class Notification (string body)
		{
			public string Body { get; } = body;
		}
	}

	public class FirebaseMessagingService : Android.App.Service
	{
		public FirebaseMessagingService ()
		{
		}

		protected FirebaseMessagingService (nint javaReference, Android.Runtime.JniHandleOwnership transfer)
		{
		}

		public virtual void OnNewToken (string token)
		{
		}

		public virtual void OnSendError (string msgId, Java.Lang.Exception exception)
		{
		}

		public virtual void OnMessageReceived (RemoteMessage message)
		{
		}
	}
}

namespace AndroidX.Core.App
{
	public class NotificationManagerCompat
	{
		public static NotificationManagerCompat From (Context context)
		{
			return new NotificationManagerCompat ();
		}
	}
}

namespace _Microsoft.Android.Resource.Designer
{
	public class Resource
	{
	}
}
