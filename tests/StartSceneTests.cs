using Xunit;
using static Scene;

public class GreetingTests
{
    [Fact]
    public void Hello_then_the_prompt_and_the_pad()
    {
        var screen = Run("start", "wait 3");
        Shows(screen, "1.10 sound Public", "1.10 hello shown", "2.10 hello hidden",
            "2.70 pleace on", "2.70 sound PublicDNA", "2.70 finger_off pad on");
    }
}
