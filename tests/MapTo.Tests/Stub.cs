using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The stand-in server of stubs/, started once in the test process; WebClient reaches it through
/// the default proxy, as the program does through http_proxy.
/// </summary>
static class Stub
{
    static int port;

    public static string StubsDir
    {
        get
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(Path.Combine(dir.FullName, "stubs"), "towns.txt")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "stubs");
        }
    }

    public static void Use()
    {
        if (port == 0)
            port = StubServer.Start(0, StubsDir);
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
    }

    /// <summary>
    /// A proxy where nothing listens: every request fails without an answer.
    /// </summary>
    public static void UseNone()
    {
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9/");
    }

    /// <summary>
    /// Pumps the form's messages until the condition holds or the time is up.
    /// </summary>
    public static bool WaitFor(Func<bool> condition, int seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end)
                return false;
            Application.DoEvents();
            Thread.Sleep(50);
        }
        return true;
    }
}
