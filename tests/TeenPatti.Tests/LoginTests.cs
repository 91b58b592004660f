using System.Linq;
using Xunit;

public class LoginTests
{
    [Fact]
    public void J8_LogInReachesTheLobby()
    {
        using (var server = new Server())
        {
            string output = server.Play("Login", Server.Login("demo", "demo123").Concat(new[] { "screen" }));
            string screen = Server.LastScreen(output);
            Assert.StartsWith("scene: Lobby", screen);
            Assert.Contains("playerName0: demo", screen);
            Server.NoExceptions(output);
        }
    }
}
