namespace UserPC;

using Microsoft.Win32;

/// <summary>
/// The user's default web browser, as the http protocol's open command names it.
/// </summary>
public static class DefaultBrowser
{
    /// <summary>
    /// The executable part of the command, quoted or not; empty when no command is registered.
    /// </summary>
    public static string Path
    {
        get
        {
            using var key = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command");
            var command = (key?.GetValue("") as string ?? "").Trim();
            if (command.StartsWith("\""))
                return command.Substring(1).Split('"')[0];
            return command.Split(' ')[0];
        }
    }
}
