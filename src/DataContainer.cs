/*
 * Plain holder pairing title and body text with an untyped payload.
 */
using System;

namespace EnCore.PushNotifications.Android
{
    public class DataContainer
    {
        public String Title { get; set; }
        public String Body { get; set; }
        /// <summary>
        /// Typed object, so any value or null fits.
        /// </summary>
        public object Data { get; set; }
    }
}
