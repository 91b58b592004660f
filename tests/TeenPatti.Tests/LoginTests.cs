/*
 * Drives the login and registration scenes through the test server and checks what each `screen`
 * action printed. The tests build action lists, with SendOtp shared by two of them, and pass them
 * to Server.Play. They then split the returned output at "scene: ", so index n is the nth screen
 * and index 0 is whatever came before the first. Toasts turns the same output into one toast per
 * screen, so a whole run's refusals can be compared with a single Assert.Equal. The last test
 * starts a second server from inside a lazily enumerated action list, so the game server comes up
 * partway through one run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

public class LoginTests
{
    // The register form filled and sent: the OTP goes by SMS (the server stand-in's --otp), its field stays empty.
    static readonly string[] SendOtp = { "wait 1", "tap JpRegister.OpenRegisterPanel", "type JpRegister.r_Username newbie",
        "type JpRegister.r_Password pass12", "type JpRegister.r_confirmPassword pass12", "type JpRegister.r_MobileNo 9876543210",
        "tap JpRegister.OnClickSendOtp", "wait 1", "screen" };

    // The toast each `screen` showed, in order ("" when none).
    static List<string> Toasts(string output)
    {
        // Skip(1) drops the text before the first screen, so item 0 is the first screen. A screen
        // with no ToastText line gives an empty Groups[1] and so "". TrimEnd removes a trailing \r
        // left by Windows line endings.
        return output.Split("scene: ").Skip(1)
            .Select(s => Regex.Match(s, "text: ToastText: (.*)").Groups[1].Value.TrimEnd()).ToList();
    }

    [Fact]
    public void J6_RegisterWithOtpThenLogIn()
    {
        using (var server = new Server("--otp 4321"))
        {
            string output = server.Play("Login", SendOtp.Concat(new[] { "type JpRegister.r_OTP 4321", "tap JpRegister.OnClickConfirmOtp", "wait 1", "screen",
                "type LoginServer.password pass12", "tap LoginServer.OnClickLogin", "wait 3", "screen" }));
            // Index 0 is the text before any screen; 1 is after Send OTP, 2 after Confirm OTP, 3
            // after the login tap.
            string[] screens = output.Split("scene: ");
            Assert.Contains("text: ToastText: OTP sent to 9876543210", screens[1]);
            Assert.Matches("input: r_OTP: \r?\n", screens[1]);
            Assert.Contains("text: ToastText: Registration successful, please log in", screens[2]);
            Assert.Contains("input: userName: newbie", screens[2]);
            // The register panel is gone once registration succeeds, and its name has been carried
            // into the login field.
            Assert.DoesNotContain("r_Username", screens[2]);
            Assert.StartsWith("Lobby", screens[3]);
            Assert.Contains("playerName0: newbie", screens[3]);
            Server.NoExceptions(output);
        }
    }

    // Each input check of OnClickSendOtp, then the back office's refusals of the name and of a wrong OTP.
    [Fact]
    public void J6_RegisterRefusalsShowTheirToasts()
    {
        using (var server = new Server())
        {
            // Each pair types one field, then taps Send OTP. The checks run in field order, so
            // fixing a field lets the next check show its toast. Traced: empty, "new bie" and the
            // three-letter "abc" give the three name toasts. "newbie" then reaches the empty
            // password, "abc" the password length, and so on down to "12345": nine toasts for nine
            // screens.
            var steps = new[]
            {
                new[] { "r_Username", "" }, new[] { "r_Username", "new bie" }, new[] { "r_Username", "abc" },
                new[] { "r_Username", "newbie" }, new[] { "r_Password", "abc" }, new[] { "r_Password", "pass12" },
                new[] { "r_confirmPassword", "other1" }, new[] { "r_confirmPassword", "pass12" }, new[] { "r_MobileNo", "12345" },
            };
            var actions = new List<string> { "wait 1", "tap JpRegister.OpenRegisterPanel" };
            foreach (string[] s in steps)
                actions.AddRange(new[] { "type JpRegister." + s[0] + " " + s[1], "tap JpRegister.OnClickSendOtp", "screen" });
            // A toast hides 2.6 s after it shows, whatever toast is up by then: the back office answers come clear of that.
            actions.AddRange(new[] { "type JpRegister.r_Username demo", "type JpRegister.r_MobileNo 9876543210", "tap JpRegister.OnClickSendOtp",
                "wait 1", "screen", "wait 3", "type JpRegister.r_Username newbie", "tap JpRegister.OnClickSendOtp", "wait 1",
                "type JpRegister.r_OTP 0000", "tap JpRegister.OnClickConfirmOtp", "wait 1", "screen" });
            string output = server.Play("Login", actions);
            // Eleven screens give eleven toasts: the nine input checks, then "demo" refused by the
            // back office, then OTP 0000 refused for "newbie".
            Assert.Equal(new[] { "Please Enter User Name", "Username cannot contain spaces", "Enter User Name Between 4 – 16 Characters",
                "Please Enter Password", "Enter Password Between 4 – 12 Characters", "Please Enter Confirm Password",
                "Password doesn't match", "Please Enter Mobile Number", "Please Enter valid Mobile Number", "Username already exists",
                "Invalid OTP" }, Toasts(output));
            // After a wrong OTP the register panel stays open with the typed name.
            Assert.Contains("input: r_Username: newbie", Server.LastScreen(output));
            Server.NoExceptions(output);
        }
    }

    [Fact]
    public void J7_ForgotPasswordConfirmsARegisteredNumber()
    {
        using (var server = new Server("--otp 4321"))
        {
            string output = server.Play("Login", SendOtp.Concat(new[] { "type JpRegister.r_OTP 4321", "tap JpRegister.OnClickConfirmOtp", "wait 1",
                "tap LoginServer.OpenForgotPassword", "tap JpRegister.ForgotPassword", "screen",
                "type JpRegister.forgotPassword_input 12345", "tap JpRegister.ForgotPassword", "screen",
                "type JpRegister.forgotPassword_input 9000000000", "tap JpRegister.ForgotPassword", "wait 1", "screen",
                "type JpRegister.forgotPassword_input 9876543210", "tap JpRegister.ForgotPassword", "wait 1", "screen",
                "tap JpRegister.OnOkClickForgotPass", "screen" }));
            List<string> toasts = Toasts(output);
            // Toast 0 is the OTP one from SendOtp; the next two come from the empty number and the
            // five-digit one.
            Assert.Equal(new[] { "Please Enter Mobile Number", "Please Enter Valid Mobile Number" }, toasts.Skip(1).Take(2));
            string[] screens = output.Split("scene: ");
            // screens[4] follows the unregistered 9000000000 and screens[5] the registered number;
            // these answers show in the panel's text, not as toasts.
            Assert.Contains("text: forgotPasswordConfirmTxt: Mobile number is not registered", screens[4]);
            Assert.Contains("text: forgotPasswordConfirmTxt: Your password reset details are sent to 9876543210", screens[5]);
            Assert.DoesNotContain("forgotPassword", Server.LastScreen(output));
            Server.NoExceptions(output);
        }
    }

    // Empty fields and a wrong password stay on the Login scene with a toast; the right password then goes through.
    // The game server down at the first try: the next try, once it is up, connects.
    [Fact]
    public void J8_EmptyFieldsAndWrongPasswordAreRefused()
    {
        Server up = null;
        using (var server = new Server())
        {
            // Binding port 0 lets the system pick a free port. Stopping the listener leaves
            // nothing on that port, so the first login attempt cannot reach a game server.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // An iterator body runs only as its items are requested. So `up` is created only when
            // the action after the `until` one is asked for, after the failed login, not before
            // Play starts.
            IEnumerable<string> Actions()
            {
                foreach (string a in new[] { "wait 1", "tap LoginServer.OnClickLogin", "screen", "type LoginServer.userName demo",
                    "tap LoginServer.OnClickLogin", "screen", "wait 2" }.Concat(Server.Login("demo", "demo123", 2)))
                    yield return a;
                yield return "until (bool)e.Params : False";
                up = new Server("--tcp " + port);
                foreach (string a in new[] { "screen" }.Concat(Server.Login("demo", "wrong", 2)).Concat(new[] { "screen" })
                    .Concat(Server.Login("demo", "demo123", 3)).Concat(new[] { "screen" }))
                    yield return a;
            }
            // The hosts string sends the game server name to the freed port instead of this
            // server's own TCP port.
            string output = server.Play("Login", Actions(), hosts: server.Hosts.Replace("gameserver.example=127.0.0.1:" + server.Tcp, "gameserver.example=127.0.0.1:" + port));
            // `up` stays null if the run never pulled past the `until` action.
            up?.Dispose();
            // In order: no name; a name but no password; the game server down; then the wrong
            // password. The screen after the wrong password stays on Login, and the one after
            // demo123 is the Lobby.
            Assert.Equal(new[] { "Please Enter User Name", "Please Enter Password", "Unable to connect to server", "Invalid username or password" },
                Toasts(output).Take(4));
            string[] screens = output.Split("scene: ");
            Assert.StartsWith("Login", screens[4]);
            Assert.StartsWith("Lobby", screens[5]);
            Server.NoExceptions(output);
        }
    }
}
