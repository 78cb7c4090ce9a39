/*
 * Lets callers hand an action to whatever runner the implementation chooses.
 */
using System;

namespace Common.Tools
{
    public interface IExecutor
    {
        void Execute(Action action);
    }
}
