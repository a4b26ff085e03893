// Stand-in for the OneSignal push-notification service: a plain stand-in that takes the calls
// scrGameManager makes and never delivers a notification.
public class OSNotificationOpenedResult
{
}

public static class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public enum OSInFocusDisplayOption
    {
        None,
        InAppAlert,
        Notification
    }

    public static OSInFocusDisplayOption inFocusDisplayType;

    public static UnityBuilder StartInit(string appId)
    {
        return new UnityBuilder();
    }

    public class UnityBuilder
    {
        public UnityBuilder HandleNotificationOpened(NotificationOpened handler)
        {
            return this;
        }

        public void EndInit()
        {
        }
    }
}
