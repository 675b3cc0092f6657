using System.Threading.Tasks;

namespace Cydetra.Enforcer
{
    internal static class TaskExtensions
    {
        // used to drop the return value of a task, this looks a bit odd but allows us to use discard (_ =)
        // without it we get move recommended by both visual studio and rider
        public static void IgnoreResult(this Task source)
        {
        }
    }
}
