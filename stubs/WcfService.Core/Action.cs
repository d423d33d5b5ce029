// Stand-in for the company data service's contract (WcfService.Core): the actions that the program reports.
namespace WcfService.Core.Entities.ActionReport
{
    public enum Action
    {
        StreamingStarted,
        StreamingEnded
    }
}
