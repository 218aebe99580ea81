namespace EnCore.PushNotifications.Core
{
	/// <summary>
	/// Keeps the push token; the app implements it.
	/// </summary>
	public interface IPushNotificationService
	{
		void SavePushToken (string token);
	}
}
