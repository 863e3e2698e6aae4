/*
 * Tests that start the example at level 0 ("start") and check the printed lines. They cover the
 * greeting, the pad ignoring presses while busy, the virus scan with its random result and
 * early-release error, the skin buttons, the virus turning, and Escape quitting on both levels.
 * Times follow from one 0.02 s frame per command step after frame 0 at 0.00.
 */
using System.Linq;
using Xunit;
using static Scene;

public class GreetingTests
{
    [Fact]
    public void Hello_then_the_prompt_and_the_pad()
    {
        // Any level name but "action" gives level 0. Wait 3 runs to 3.00, past the pad coming back
        // at 2.70.
        var screen = Run("start", "wait 3");
        Shows(screen, "1.10 sound Public", "1.10 hello shown", "2.10 hello hidden",
            "2.70 pleace on", "2.70 sound PublicDNA", "2.70 finger_off pad on");
    }

    [Fact]
    public void The_pad_ignores_presses_during_the_greeting_the_analysis_and_the_result()
    {
        // Presses land at 0.02 during the greeting, 3.06 held until 11.08, 12.10 and 20.14. Only
        // the 3.06 press may start the scanner sound.
        var screen = Run("start", "press finger_off", "release", "wait 3",
            "press finger_off", "wait 8", "release", "wait 1", "press finger_off", "release", "wait 8", "press finger_off", "release");
        Assert.Equal(new[] { "3.06 sound scanner_2" }, screen.Where(line => line.EndsWith("scanner_2")));
    }
}

public class VirusScanTests
{
    /// <summary>
    /// Each scan holds for 8 s and then waits 11 s, long enough for the result and the pad to
    /// return before the next press.
    /// </summary>
    static readonly string[] scan = { "press finger_off", "wait 8", "release", "wait 11" };

    [Fact]
    public void A_held_scan_analyses_then_shows_a_result_and_brings_the_pad_back()
    {
        // After wait 3 the press is at 3.02, the release is at 11.04, and the wait runs to 22.04.
        var screen = Run("start", new[] { "wait 3" }.Concat(scan).ToArray());
        Shows(screen, "3.02 sound scanner_2", "3.82 scan on", "3.82 Line plays line", "11.02 Processing on",
            "11.02 finger_off pad off", "18.02 Processing off");
        Assert.Single(screen, line => line.StartsWith("18.02") && new[] { "complite on", "mut_virus on", "zombi_virus on", "error1 on" }.Any(line.EndsWith));
        // The screen must end with the prompt, the grid and the pad, in that order.
        Assert.Equal(new[] { "pleace on", "setka on", "finger_off pad on" }, screen.TakeLast(3).Select(line => line.Split(' ', 2)[1]));
    }

    [Fact]
    public void Over_several_scans_each_result_shows_and_the_pad_comes_back_after_each()
    {
        // A fixed seed makes the twelve results repeatable, and all four outcomes must occur among
        // them.
        UnityEngine.Random.InitState(7);
        var screen = Run("start", new[] { "wait 3" }.Concat(Enumerable.Repeat(scan, 12).SelectMany(s => s)).ToArray());
        var results = new[] { "complite on", "mut_virus on", "zombi_virus on", "error1 on" }
            .Select(result => screen.Count(line => line.EndsWith(result))).ToArray();
        Assert.All(results, count => Assert.True(count > 0));
        Assert.Equal(12, results.Sum());
        // The red grid appears once for each mut_virus or zombi_virus result and for no other
        // result.
        Assert.Equal(results[1] + results[2], screen.Count(line => line.EndsWith("setka_red on")));
        Assert.Equal(13, screen.Count(line => line.EndsWith("pleace on")));
        // Unlike level 1, the pad also comes back after the greeting, so both counts are 13: one
        // after the greeting plus one per scan.
        Assert.Equal(13, screen.Count(line => line.EndsWith("finger_off pad on")));
    }

    [Fact]
    public void An_early_release_shows_the_error_then_the_prompt_and_the_pad()
    {
        // Press at 3.02, release at 5.04, wait to 8.04, then a quick press and release at 8.06 and
        // 8.08, and a wait to 11.08.
        var screen = Run("start", "wait 3", "press finger_off", "wait 2", "release", "wait 3", "press finger_off", "release", "wait 3");
        Shows(screen, "5.04 finger_off pad off", "5.04 error1 on", "7.34 error1 off", "7.34 pleace on", "7.34 finger_off pad on");
        // The held press shows the scan display by 3.82; the quick second press must not show it
        // again.
        Assert.Single(screen, line => line.EndsWith(" scan on"));
    }

    [Fact]
    public void Held_past_length_the_analysis_runs_once_and_leaves_the_next_scan_alone()
    {
        // The hold runs 3.02 to 12.04, the wait runs to 21.04, and the next press is at 21.06,
        // held to 22.06. No prompt may return after it.
        var screen = Run("start", "wait 3", "press finger_off", "wait 9", "release", "wait 9", "press finger_off", "wait 1");
        Shows(screen, "21.06 pleace off");
        Assert.DoesNotContain(screen.SkipWhile(line => line != "21.06 pleace off"), line => line.EndsWith("pleace on"));
    }
}

public class SkinTests
{
    [Fact]
    public void The_skin_buttons_switch_the_look_and_back()
    {
        // The skin_1 button is pressed at 0.02 and released at 0.04; the skin_2 button is pressed
        // at 0.06 and released at 0.08.
        var screen = Run("start", "press skin_1_button", "release", "press skin_2_button", "release", "look");
        Shows(screen, "0.02 skin_2 on", "0.02 virus_skin2 on", "0.02 skin_1 off", "0.02 v_scan off",
            "0.06 skin_2 off", "0.06 virus_skin2 off", "0.06 skin_1 on", "0.06 v_scan on");
        // An unrotated object prints as the bare name "virus". Only a turned virus prints a line
        // starting with "virus " and a space, so the virus must have turned by 0.08.
        Assert.Contains(screen, line => line.StartsWith("virus "));
    }
}

public class RandomTurnTests
{
    [Fact]
    public void The_virus_turns_toward_a_new_rotation_every_second()
    {
        // The looks at 2.00 and 3.00 must both show a turn, with different rotations.
        var screen = Run("start", "wait 2", "look", "wait 1", "look");
        var turns = screen.Where(line => line.StartsWith("virus turned")).ToArray();
        Assert.Equal(2, turns.Length);
        Assert.NotEqual(turns[0], turns[1]);
    }
}

public class EscapeTests
{
    [Theory]
    [InlineData("start")]
    [InlineData("action")]
    public void Escape_quits(string level)
    {
        // Escape lands at 1.02 after the wait to 1.00. The input loop then stops, so the later
        // presses never run and "quit" is the last line, printed once.
        var screen = Run(level, "wait 1", "esc", "press power_on", "press finger_off");
        Assert.Equal("1.02 quit", screen.Last());
        Assert.Single(screen, line => line.EndsWith("quit"));
    }
}
