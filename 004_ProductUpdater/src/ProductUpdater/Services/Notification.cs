namespace ProductUpdater.Services
{
    /// <summary>A push notification as the notification service sends it.</summary>
    public class Notification
    {
        public string Id { get; set; }
        public string Variant { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Link { get; set; }
    }
}
