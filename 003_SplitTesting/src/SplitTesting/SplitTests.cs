/*
 * Static access point to one service. InitWith keeps the first service it is given until Clear
 * resets it, and both accessors throw NullReferenceException when no service is set.
 */
namespace SplitTesting
{
    public static class SplitTests
    {
        private static ISplitTestingService _service;

        public static void InitWith(ISplitTestingService splitTestingService)
        {
            // Later calls are ignored while a service is held.
            if(_service != null)
                return;
            
            _service = splitTestingService;
        }

        public static void Clear()
        {
            _service = null;
        }

        public static bool WasAdded<T>() where T: class, ISplitTest, new() => _service.WasAdded<T>();

        public static SplitTestGroup GetSplitTestGroupFor<T>() where T: class, ISplitTest, new()
            => _service.GetSplitTest<T>().CurrentGroup;
    }
}
