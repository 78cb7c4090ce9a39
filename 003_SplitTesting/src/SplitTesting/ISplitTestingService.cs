/*
 * Split test types are registered first, then Initialize is called once to assign each test a
 * group, which callers can then read. The events report fresh random rolls, remotely forced groups
 * and every initialized test.
 */
using System;

namespace SplitTesting
{
    public interface ISplitTestingService
    {
        void AddSplitTest<T>() where T: class, ISplitTest, new();
        
        T GetSplitTest<T>() where T: class, ISplitTest, new();
        
        bool WasAdded<T>() where T: class, ISplitTest, new();
        
        bool WasRolled<T>() where T: class, ISplitTest, new();

        void Initialize();

        event Action<ISplitTest> SplitTestRolledFirstTime;
        event Action<ISplitTest> SplitTestFinished;
        event Action<ISplitTest> SplitTestInitialized;
    }
}
