namespace Common.ServiceAgent.FICWCFAgent
{
    /// <summary>The agent of another program's operations; the module creates it and calls none of them.</summary>
    public class FICWCFagent
    {
    }
}
