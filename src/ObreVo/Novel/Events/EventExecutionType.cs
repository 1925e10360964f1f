/*
 * How an event runs: fire-and-forget (`Inkstep` aliases it, both 0) or awaited (1).
 */
namespace ObreVo.Novel.Events
{
    public enum EventExecutionType
    {
        FireAndForget,
        Inkstep = FireAndForget,
        Await,
    }
}
