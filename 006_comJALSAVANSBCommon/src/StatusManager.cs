/*
 * Passes problem messages to subscribers through the static ProblemOccured event. SetProblem wraps
 * a string in a Status and raises the event, and handlers run synchronously on the caller's
 * thread.
 */
namespace com.JALSAVAN.SB.Common
{
    public class StatusManager
    {
        public delegate void ProblemOccuredEventHandler(Status status);
        public static event ProblemOccuredEventHandler ProblemOccured;

        public static void SetProblem(string message)
        {
            Status status = new Status(message);

            SetProblem(status);
        }
        public static void SetProblem(Status status)
        {
            // With no subscribers, the problem is dropped silently.
            if (ProblemOccured != null)
            {
                ProblemOccured(status);
            }
        }

    }

    public class Status
    {
        public Status(string message)
        {
            Message = message;
        }

        public string Message
        {
            get;
            set;
        }
    }
}
