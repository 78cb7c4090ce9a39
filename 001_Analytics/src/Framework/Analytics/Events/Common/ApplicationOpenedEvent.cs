/*
 * Event for the application opening. It carries the version in an anonymous Parameters object, a
 * settable Label and a fixed parameters version of 3.
 */
namespace Analytics.Events.Common
{
    public class ApplicationOpenedEvent : IEvent
    {
        private readonly string _applicationVersion;

        public ApplicationOpenedEvent(string applicationVersion)
        {
            _applicationVersion = applicationVersion;
        }

        public object Parameters => new {ApplicationVersion = _applicationVersion};
        public string Label { get; set; }
        public int ParametersVersion => 3;
    }
}
