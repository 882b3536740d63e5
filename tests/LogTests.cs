/*
 * Checks Log by redirecting standard output and error into string writers, subscribing lambdas
 * that add to the heard list, then calling Log and comparing the captured text and list. xUnit
 * creates a new instance for each test, so the constructor swaps the console in and resets Log's
 * static switches and callbacks. Dispose puts the saved writers back and resets again, so no
 * subscriber or switch leaks into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>
/// Tests of Log through its own calls, with the console caught and the static state reset around each test
/// </summary>
public class LogTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so these hold the real writers that
    /// Dispose restores.
    /// </summary>
    private readonly TextWriter originalOut = Console.Out;
    private readonly TextWriter originalError = Console.Error;
    private readonly StringWriter output = new StringWriter();
    private readonly StringWriter error = new StringWriter();
    private readonly List<string> heard = new List<string>();

    public LogTests()
    {
        Console.SetOut(output);
        Console.SetError(error);
        Reset();
    }

    public void Dispose()
    {
        Console.SetOut(originalOut);
        Console.SetError(originalError);
        Reset();
    }

    /// <summary>
    /// Baseline for every test: a debug build, console shown in debug mode, silent in release mode,
    /// no subscribers.
    /// </summary>
    private static void Reset()
    {
        Log.SilentInDebugMode = false;
        Log.SilentInReleaseMode = true;
        Log.OnDebug = null;
        Log.OnWarning = null;
        Log.OnError = null;
        UnityEngine.Debug.isDebugBuild = true;
    }

    [Fact]
    public void DebugReachesConsoleAndOnDebugWithFormatFilled()
    {
        Log.OnDebug += message => heard.Add(message);

        Log.Debug("Loading");
        Log.DebugFormat("Hp {0}", 5);

        Assert.Equal("Loading\nHp 5\n", output.ToString());
        Assert.Equal(new[] { "Loading", "Hp 5" }, heard);
    }

    [Fact]
    public void WarningReachesConsoleAsWarningAndOnlyOnWarning()
    {
        Log.OnWarning += message => heard.Add(message);
        Log.OnDebug += message => heard.Add("debug: " + message);

        Log.Warning("Low hp");
        Log.WarningFormat("Hp {0}", 5);

        Assert.Equal("Warning: Low hp\nWarning: Hp 5\n", output.ToString());
        Assert.Equal(new[] { "Low hp", "Hp 5" }, heard);
    }

    [Fact]
    public void ErrorReachesConsoleAsErrorAndOnError()
    {
        Log.OnError += message => heard.Add(message);

        Log.Error("Save failed");
        Log.ErrorFormat("Hp {0}", 5);

        Assert.Equal("Error: Save failed\nError: Hp 5\n", error.ToString());
        Assert.Equal(new[] { "Save failed", "Hp 5" }, heard);
    }

    /// <summary>
    /// Only the switch for the current build mode counts: in row two, a debug build that is silent
    /// in debug expects no output, even though release is not silent.
    /// </summary>
    [Theory]
    [InlineData(true, false, true, true)]
    [InlineData(true, true, false, false)]
    [InlineData(false, false, true, false)]
    [InlineData(false, true, false, true)]
    public void BuildModePicksWhichSilentSwitchApplies(bool debugBuild, bool silentInDebug, bool silentInRelease, bool shown)
    {
        UnityEngine.Debug.isDebugBuild = debugBuild;
        Log.SilentInDebugMode = silentInDebug;
        Log.SilentInReleaseMode = silentInRelease;

        Log.Debug("a");
        Log.WarningFormat("{0}", "b");
        Log.Error("c");

        // Both writers are checked because errors go to standard error while debug and warning go
        // to standard output.
        Assert.Equal(shown, output.ToString().Length > 0);
        Assert.Equal(shown, error.ToString().Length > 0);
    }

    [Fact]
    public void SubscribersHearEveryMessageWhileConsoleIsSilent()
    {
        UnityEngine.Debug.isDebugBuild = false;
        Log.OnDebug += message => heard.Add(message);
        Log.OnWarning += message => heard.Add(message);
        Log.OnError += message => heard.Add(message);

        Log.Debug("a");
        Log.DebugFormat("{0}", "b");
        Log.Warning("c");
        Log.WarningFormat("{0}", "d");
        Log.Error("e");
        Log.ErrorFormat("{0}", "f");

        Assert.Equal(new[] { "a", "b", "c", "d", "e", "f" }, heard);
        Assert.Equal("", output.ToString() + error.ToString());
    }

    [Fact]
    public void SubscriberExceptionReachesCallerOfErrorAfterConsoleWrite()
    {
        // Expects the console line to be written first and the subscriber's exception to reach the
        // caller of Log.Error.
        Log.OnError += message => throw new InvalidOperationException(message);

        var thrown = Assert.Throws<InvalidOperationException>(() => Log.Error("Save failed"));

        Assert.Equal("Save failed", thrown.Message);
        Assert.Contains("Save failed", error.ToString());
    }

    [Fact]
    public void FormatStringThatDoesNotMatchArgsThrows()
    {
        UnityEngine.Debug.isDebugBuild = false;
        Log.OnDebug += message => heard.Add(message);

        // Index 1 with only one argument makes string.Format throw, and the empty list shows the
        // subscriber never ran.
        Assert.Throws<FormatException>(() => Log.DebugFormat("Hp {1}", 5));
        Assert.Empty(heard);
    }

    /// <summary>
    /// Passes only if no call throws while every callback is null.
    /// </summary>
    [Fact]
    public void NothingThrowsWithNoSubscriber()
    {
        Log.Debug("a");
        Log.DebugFormat("{0}", "b");
        Log.Warning("c");
        Log.WarningFormat("{0}", "d");
        Log.Error("e");
        Log.ErrorFormat("{0}", "f");
    }
}
