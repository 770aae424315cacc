/*
 * Runs the built program as a child process, types lines into it and reads back the status lines
 * it prints, checking riding, tilting, the camera, button events, coins, the rock crash and ads.
 * Each Run starts a fresh process, so no static state carries between calls.
 */
using System.Diagnostics;
using Xunit;

// Each test types lines to the built start and reads what it prints.
public class GameTests
{
    static string[] Run(params string[] lines)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Ninja.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process process = Process.Start(start);
        // Closing input makes the host's ReadLine return null, ending its loop so ReadToEnd can
        // finish.
        process.StandardInput.Write(string.Join("\n", lines) + "\n");
        process.StandardInput.Close();
        return process.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    // One field of every status line, in order.
    static float[] Field(string[] output, string name)
    {
        // Skips lines like "play Coin"; from "x=0.33 angle=0 wheel=-20 ..." with name "wheel" it
        // gives -20.
        return output.Where(l => l.StartsWith("x=")).Select(l => float.Parse(l.Split(' ').First(w => w.StartsWith(name + "=")).Substring(name.Length + 1))).ToArray();
    }

    [Fact]
    public void DAndATurnTheWheelsAndRideThatWay()
    {
        string[] right = Run("D", "D");
        // The stub's Rotate never wraps, so two D frames are expected to read -20 and -40.
        Assert.Equal(new[] { -20f, -40 }, Field(right, "wheel"));
        Assert.True(Field(right, "x")[1] > 0);
        string[] left = Run("A");
        Assert.Equal(20, Field(left, "wheel")[0]);
        Assert.True(Field(left, "x")[0] < 0);
    }

    [Fact]
    public void WAndSTiltOnlyInTheAir()
    {
        // Sixteen frames of D take the bike past the ground's end.
        string[] output = Run(new[] { "W", "" }.Concat(Enumerable.Repeat("D", 16)).Concat(new[] { "W", "S", "" }).ToArray());
        Assert.Equal(new[] { 1f, 0 }, Field(output, "status").Take(2));
        Assert.Equal(0, Field(output, "angle")[0]);
        Assert.Equal(new[] { 1f, 2, 0 }, Field(output, "status").Skip(18));
        Assert.Equal(new[] { 5f, 0, 0 }, Field(output, "angle").Skip(18));
    }

    [Fact]
    public void CameraEasesTowardTheBikeAndHoldsLeftOfZero()
    {
        string[] right = Run(Enumerable.Repeat("D", 30).ToArray());
        // The camera should end at least 0.5 right of zero and 0.5 behind the bike.
        Assert.InRange(Field(right, "camera").Last(), 0.5f, Field(right, "x").Last() - 0.5f);
        Assert.All(Field(Run("A", "A", "A"), "camera"), x => Assert.Equal(0, x));
    }

    [Fact]
    public void ButtonEventsDoWhatTheirKeysDoUntilTheCrash()
    {
        string[] output = Run("None", "OnMoveRight", "OnRotateHead", "OnDropButton", "Rock", "OnMoveRight", "OnRotateHead");
        // Seven lines give seven status lines; those after Rock should leave wheel and status
        // unchanged.
        Assert.Equal(new[] { 0f, -20, -20, -20, -20, -20, -20 }, Field(output, "wheel"));
        Assert.Equal(new[] { 0f, 0, 1, 0, 0, 0, 0 }, Field(output, "status"));
    }

    [Fact]
    public void CoinPlaysItsClipHidesThatCoinAndAddsIt()
    {
        string[] output = Run("Coin", "Coin", "Coin");
        // The third Coin line finds no shown coin, so only two plays and two OnAddCoin lines
        // appear.
        Assert.Equal(new[] { 1f, 0, 0 }, Field(output, "coins"));
        Assert.Equal(2, output.Count(l => l == "play Coin"));
        Assert.Equal(2, output.Count(l => l == "OnAddCoin"));
    }

    [Fact]
    public void RockCrashesAndStopsTheBike()
    {
        string[] output = Run("Rock", "Rock", "D W");
        Assert.Single(output, l => l == "play Ngaxe");
        Assert.Single(output, l => l == "OnGameOver");
        Assert.Contains("wheel=0 status=0 state=NgaXe shown=1", output.Last());
        // The third status line belongs to the "D W" frame, which should leave x at 0.
        Assert.Equal(0, Field(output, "x")[2]);
    }

    [Fact]
    public void AdIsShownOnceAfterItLoads()
    {
        // Against the stub client the first show consumes the load, so the second show reports
        // AdError.
        string[] events = Run("setAdListener", "loadAds a", "showAds a", "showAds a").Where(l => l.StartsWith("Ad")).ToArray();
        Assert.Equal(new[] { "AdLoaded a", "AdDismissed a" }, events.Take(2));
        Assert.StartsWith("AdError", events[2]);
    }
}
