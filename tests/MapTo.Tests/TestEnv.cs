using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MapTo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Settings whose file is given by the test instead of lying next to the executable.
/// </summary>
class FileSettings : Settings
{
    public FileSettings(string path) : base(new string[0])
    {
        settingsFile = path;
    }
}

/// <summary>
/// A temporary map cache folder, and the settings and state files that MapForm reads next to the
/// executable, put back as they were when disposed.
/// </summary>
class TestEnv : IDisposable
{
    public string Dir { get; private set; }
    public Settings Settings { get; private set; }
    static readonly string ExeDir = Path.GetDirectoryName(Application.ExecutablePath);
    readonly string[] files = { Path.Combine(ExeDir, "MapTo.xml"), Path.Combine(ExeDir, "MapTo_state.xml") };
    readonly byte[][] kept = new byte[2][];

    public TestEnv()
    {
        G.Init();
        Dir = Path.Combine(Path.GetTempPath(), "mapto-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Dir);
        for (int i = 0; i < files.Length; i++)
        {
            kept[i] = File.Exists(files[i]) ? File.ReadAllBytes(files[i]) : null;
            File.Delete(files[i]);
        }
        Settings = new FileSettings(Path.Combine(Dir, "MapTo.xml"));
        Settings.FetchMap.MapCacheDir = Dir;
        Settings.FetchMap.AutoFetch = false;
    }

    /// <summary>
    /// Writes the settings file that MapForm loads at start, so that it opens without the
    /// first-run dialogs.
    /// </summary>
    public void SaveProgramSettings()
    {
        Settings s = new Settings(Settings);
        s.Save();
    }

    public static void SavePng(string file, Color c)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        using (Bitmap bm = new Bitmap(256, 256, PixelFormat.Format32bppArgb))
        {
            using (Graphics g = Graphics.FromImage(bm))
                g.Clear(c);
            bm.Save(file, ImageFormat.Png);
        }
    }

    public static object Field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    public static object Call(object o, string name, params object[] args)
    {
        Type[] types = Array.ConvertAll(args, a => a.GetType());
        MethodInfo m = o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, types, null);
        return m.Invoke(o, args);
    }

    public void Dispose()
    {
        for (int i = 0; i < files.Length; i++)
        {
            File.Delete(files[i]);
            if (kept[i] != null)
                File.WriteAllBytes(files[i], kept[i]);
        }
        try { Directory.Delete(Dir, true); } catch (IOException) { }
    }
}
