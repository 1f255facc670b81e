// Shared by the tests: the portal's current session is global, so tests run one at a time, each in a fresh install folder.
using System;
using System.IO;
using com.quavanex.catjsystem;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class CommonHost
{
    // The checkout's root: the install folder whose resources/ ship with the program.
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

    // A new install folder (with a copy of the shipped resources/ when asked) and its session, made current.
    public static CATSession NewSession(bool withResources = false)
    {
        // Each call makes its own GUID-named temp folder, so files one test writes under
        // resources/ never reach the next test's install.
        string install = Path.Combine(Path.GetTempPath(), "portal-" + Guid.NewGuid().ToString("N"), "install");
        // resources/ exists even without the shipped copy, so tests can write pages, process files
        // or adapter settings into it straight away.
        Directory.CreateDirectory(Path.Combine(install, "resources"));
        if (withResources) Copy(Path.Combine(Root, "resources"), Path.Combine(install, "resources"));
        return new CATSession(install);
    }

    /// <summary>
    /// The install folder as the session recorded it. Tests derive resource paths from this rather
    /// than from the folder they asked for.
    /// </summary>
    public static string Install(CATSession session) { return session.getEnv().getValue("CATInstallPath", null); }

    static void Copy(string from, string to)
    {
        if (!Directory.Exists(from)) return;
        // Targets are made by swapping the source prefix in each path. Folders are created before
        // any file so every File.Copy has its target folder.
        foreach (string d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories)) Directory.CreateDirectory(d.Replace(from, to));
        foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories)) File.Copy(f, f.Replace(from, to), true);
    }
}
