/*
 * Tests that start the example at level 1 ("action") from typed commands and check the printed
 * lines, each stamped with its frame time. One group checks the power button's boot sequence and
 * the shutdown that reloads the level. The other checks the body scan: the timed DNA, heart and
 * brain displays, the random result, the early-release error, and a hold longer than the scan.
 * Every expected time follows from frame 0 at 0.00 and one frame of 0.02 s per press, release or
 * waited step.
 */
using System.Linq;
using Xunit;
using static Scene;

public class PowerTests
{
    [Fact]
    public void Power_on_boots_the_screen_and_then_the_pad()
    {
        // The press is frame 1 at 0.02, the release is at 0.04, and wait 7 runs to 7.04, so events
        // up to 6.82 are covered.
        var screen = Run("action", "press power_on", "release", "wait 7");
        Shows(screen, "0.02 scanner_on on", "0.02 noiz on", "0.02 sound w", "0.02 ekrannew on", "0.02 strel on", "0.02 Os on",
            "0.02 button shown", "0.02 radiation hidden", "0.82 logo on", "2.32 logo off", "6.82 finger on", "6.82 pleace on");
    }

    [Fact]
    public void Power_off_turns_everything_off_and_reloads_the_scene_as_at_its_load()
    {
        // Printed changes start with a time; only the names that look prints do not, so this keeps
        // just the view of the scene.
        static string[] Looked(string[] screen) => screen.Where(line => !char.IsDigit(line[0])).ToArray();
        var atLoad = Looked(Run("action", "look"));
        // Power is pressed at 0.02, the finger is held from 7.06 to 13.08, and power_off is
        // pressed at 15.10 and released at 15.12. The final wait 2 runs to 17.12, past the load at
        // 16.50, before the last look.
        var screen = Run("action", "press power_on", "release", "wait 7", "press finger", "wait 6", "release", "wait 2",
            "press power_off", "release", "wait 2", "look");
        Shows(screen, "15.10 finger off", "15.10 Os off", "15.10 button hidden", "15.10 radiation shown", "15.10 noiz off",
            "15.10 strel off", "15.10 ekrannew off", "15.10 heart off", "15.10 setka off", "15.10 Processing off",
            "15.10 light2 off", "15.50 scanner_on off", "16.50 load level 1");
        // After power off, the reloaded level must look exactly as a freshly started one does.
        Assert.Equal(atLoad, Looked(screen));
    }
}

public class BodyScanTests
{
    static readonly string[] powerOn = { "press power_on", "release", "wait 7" };
    /// <summary>
    /// After powerOn ends at 7.04, the finger goes down at 7.06, comes up at 13.08, and the wait
    /// runs to 23.08.
    /// </summary>
    static readonly string[] scan = { "press finger", "wait 6", "release", "wait 10" };

    [Fact]
    public void A_held_scan_plays_DNA_heart_and_brain_then_shows_a_result()
    {
        var screen = Run("action", powerOn.Concat(scan).ToArray());
        Shows(screen, "7.06 light1 on", "7.06 wait on", "7.06 in_progress on", "7.06 s11 on", "7.06 sound scanner_2",
            "13.06 DNA on", "14.36 DNA off", "14.36 heart on", "16.66 heart off", "16.66 brain on", "17.96 brain off");
        // Exactly one result line appears at 17.96, chosen from r1, r2, r3 and error.
        Assert.Single(screen, line => line.StartsWith("17.96") && new[] { "r1 on", "r2 on", "r3 on", "error on" }.Any(line.EndsWith));
        // Split(' ', 2) drops the time, and the screen must end with the prompt and then the pad
        // coming back.
        Assert.Equal(new[] { "pleace on", "finger pad on" }, screen.TakeLast(2).Select(line => line.Split(' ', 2)[1]));
    }

    [Fact]
    public void Over_several_scans_each_result_shows_and_the_pad_comes_back_after_each()
    {
        // A fixed seed replaces the random source, so the twelve results are the same on every
        // run.
        UnityEngine.Random.InitState(7);
        var screen = Run("action", powerOn.Concat(Enumerable.Repeat(scan, 12).SelectMany(s => s)).ToArray());
        var results = Enumerable.Range(1, 14).Select(n => $"r{n} on").Append("error on")
            .Select(result => screen.Count(line => line.EndsWith(result))).ToArray();
        // Index 14 is "error on", so r1, r2, r3 and error must each turn up at least once.
        Assert.All(results.Take(3).Append(results[14]), count => Assert.True(count > 0));
        Assert.Equal(12, results.Sum());
        // The prompt shows once after power on and once after each of the 12 scans, 13 in all. The
        // pad comes back only after scans, 12 times.
        Assert.Equal(13, screen.Count(line => line.EndsWith("pleace on")));
        Assert.Equal(12, screen.Count(line => line.EndsWith("finger pad on")));
    }

    [Fact]
    public void An_early_release_shows_the_error_with_its_sound_the_first_time_then_the_prompt_and_the_pad()
    {
        // The first press at 7.06 is released at 8.08, one second in. The second press and release
        // at 11.10 and 11.12 are instantaneous, and the last wait runs to 14.12.
        var screen = Run("action", powerOn.Concat(new[] { "press finger", "wait 1", "release", "wait 3", "press finger", "release", "wait 3" }).ToArray());
        Shows(screen, "8.08 finger pad off", "8.08 error on", "8.08 sound error_2", "10.38 error off", "10.38 pleace on", "10.38 finger pad on",
            "11.10 line shown", "11.12 error on", "13.42 pleace on", "13.42 finger pad on");
        // The error sound plays only for the first error, even though the error shows twice.
        Assert.Single(screen, line => line.EndsWith("sound error_2"));
    }

    [Fact]
    public void Held_past_length_the_scan_runs_once_and_leaves_the_next_scan_alone()
    {
        // The hold runs 7.06 to 16.08, the wait runs to 22.08, and the next press is at 22.10,
        // held to 23.10. Nothing from the first scan may bring the prompt back after that press
        // hides it.
        var screen = Run("action", powerOn.Concat(new[] { "press finger", "wait 9", "release", "wait 6", "press finger", "wait 1" }).ToArray());
        Shows(screen, "22.10 pleace off");
        Assert.DoesNotContain(screen.SkipWhile(line => line != "22.10 pleace off"), line => line.EndsWith("pleace on"));
    }
}
