using Xunit;

public class TutorialTests : Session
{
    [Fact]
    public void TheFirstSecondsShowTheFirstPrompt()
    {
        Keys("wait 145");
        Assert.Equal("", Room.Written());
        Keys("wait 10", "enter", "wait 60");
        Assert.Equal("Where am I? I should try to move around a bit with:", Room.Written());
        Assert.True(Obj("WASD hint").activeSelf);
    }
}
