/// <summary>
/// Waits asynchronously for the given seconds through Task.Delay.
/// </summary>
public class TimeDelayer
{
    public async System.Threading.Tasks.Task TimeDelay(float time)
    {
        await System.Threading.Tasks.Task.Delay(System.TimeSpan.FromSeconds(time));
    }
}
