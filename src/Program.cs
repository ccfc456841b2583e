/*
 * Starts the form after hooking assembly resolution, so the Library, License and UserPC assemblies
 * load from resources embedded in this executable. Library and License come in x64 and x86 builds,
 * picked by the process bitness; UserPC has a single build. Any other name returns null and is
 * left to default resolution.
 */
namespace WinNotifications;

using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal static class Program
{
    /// <summary>
    ///     The main entry point for the application.
    /// </summary>
    [STAThread]
    private static void Main() {
        // The handler must be in place before Run needs GUI.
        AppDomain.CurrentDomain.AssemblyResolve += Library_AssemblyResolve;
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Run();
    }

    // GUI's fields need Library, so GUI is only named in a method that is compiled after the
    // handler is registered.
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Run() {
        Application.Run(new GUI());
    }

    private static Assembly? Library_AssemblyResolve(object? sender, ResolveEventArgs args) {
        // Only the simple name is compared; the version, culture and key token after the first
        // comma are ignored.
        var name = args.Name.Split(',')[0];

        var target = GetBuildTarget();

        if (name == "Library") {
            // Resource names carry the root namespace, for example
            // WinNotifications.Library_x64.dll in a 64-bit process.
            using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream($"WinNotifications.Library_{target}.dll");

            return Loadstream(stream);
        }
        else if (name == "License") {
            using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("WinNotifications." + $"License_{target}.dll");

            return Loadstream(stream);
        }
        else if (name == "UserPC") {
            using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("WinNotifications.UserPC.dll");

            return Loadstream(stream);
        }

        return null;
    }

    private static Assembly Loadstream(Stream? stream) {
        // The whole resource is read into memory and loaded from bytes.
        var buffer = new byte[stream.Length];
        stream.Read(buffer, 0, buffer.Length);
        return Assembly.Load(buffer);
    }

    private static string GetBuildTarget() {
        return Environment.Is64BitProcess ? "x64" : "x86";
    }
}
