using Xunit;

public class BootTests
{
    [Fact]
    public void StartReachesInitializationComplete()
    {
        using var scene = new TestScene().Boot();
        Assert.True(GlobalServiceLocator.ApplicationService.IsServiceInitializationComplete);
    }
}
