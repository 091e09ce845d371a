using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Report files written for a test, and the form's own private members reached by name.
/// </summary>
internal static class TestFiles
{
    /// <summary>Total profile time 4 sec, the first 2 of them baseline.</summary>
    internal const string Header = "Name: Test 1\nDate: 28/06/2024 11:41:00\nBaseLine: 2\nAbsorb: 1\nPause: 1\nDesorb: 0\nFlush: 0\nWait: 0\n";

    internal static string Folder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "fm-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// Writes Header then one sample line per index, sensor s of sample t being value(t, s).
    /// </summary>
    internal static string Report(string folder, string file, int samples, int sensors, Func<int, int, double> value)
    {
        string lines = string.Concat(Enumerable.Range(0, samples).Select(t =>
            string.Join(" ", Enumerable.Range(0, sensors).Select(s => value(t, s).ToString(System.Globalization.CultureInfo.InvariantCulture))) + "\n"));
        string path = Path.Combine(folder, file);
        File.WriteAllText(path, Header + lines);
        return path;
    }

    internal static T Get<T>(object form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    internal static void Set(object form, string name, object value)
    {
        form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
    }

    /// <summary>
    /// Calls a method by name with args; a handler called without args gets a null sender and
    /// empty event args.
    /// </summary>
    internal static void Call(object form, string name, params object[] args)
    {
        MethodInfo method = form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
        method.Invoke(form, args.Length == method.GetParameters().Length ? args : new object[] { null, EventArgs.Empty });
    }
}
