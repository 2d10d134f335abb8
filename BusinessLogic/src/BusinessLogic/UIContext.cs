using System;
using System.Threading;
using System.Threading.Tasks;

namespace BusinessLogic
{
    /// <summary>
    /// Runs service events on the UI thread through the scheduler that the program stores in
    /// SoftwareConfiguration.UiTaskScheduler; the returned task lets a worker wait for the answer.
    /// </summary>
    public static class UIContext
    {
        public static Task Execute(Action action)
        {
            // An event without subscribers is passed as null and has nothing to run.
            if (action == null)
            {
                return Task.FromResult(0);
            }

            return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, SoftwareConfiguration.UiTaskScheduler);
        }
    }
}
