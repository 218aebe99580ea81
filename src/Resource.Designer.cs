namespace Encore.PushNotifications.Android {
	public class Resource : _Microsoft.Android.Resource.Designer.Resource {
		public Resource () : base()
		{
		}
	}
}
