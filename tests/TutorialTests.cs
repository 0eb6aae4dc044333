using UnityEngine;
using Xunit;

public class TutorialTests : Session
{
    [Fact]
    public void LeadsFromWakingUpToThePast()
    {
        Keys("wait 145");
        Assert.Equal("", Room.Written());
        Keys("wait 10", "enter", "wait 60");
        Assert.Equal("Where am I? I should try to move around a bit with:", Room.Written());
        Assert.True(Obj("WASD hint").activeSelf);
        Assert.Empty(Room.past.GetComponent<Animator>().parameters);

        Keys("d 20");
        Assert.False(Obj("WASD hint").activeSelf);
        Assert.Equal(1f, Room.past.GetComponent<Animator>().parameters["IsAwake"]);
        Assert.Equal(1f, Room.present.GetComponent<Animator>().parameters["IsAwake"]);
        Assert.True(Room.present.transform.position.x > 1.5f);

        Keys("wait 250");
        Assert.StartsWith("Ok, I'm in some kind of Room.", Use("enter"));
        Assert.True(Obj("Space hint").activeSelf);
        Keys("space");
        Assert.False(Obj("Space hint").activeSelf);

        Keys("wait 230");
        Assert.StartsWith("I put the Bucket into my Jacket.", Use("enter"));
        Assert.True(Obj("I hint").activeSelf);
        Keys("i");
        Assert.False(Obj("I hint").activeSelf);
        Assert.Contains("inventory: bucket", Room.Screen());

        Keys("wait 155");
        Assert.True(Obj("Time rift").activeSelf);
        Assert.StartsWith("Wait, what's that in the lower left Corner", Use("enter"));
        Assert.True(Obj("Space hint").activeSelf);
        Keys("a 80", "s 25", "space");
        Assert.True(Room.past.HasTeleported());
        Assert.False(Obj("Space hint").activeSelf);
        Keys("wait 60", "enter", "wait 60");
        Assert.StartsWith("Where am I now?", Room.Written());
    }
}
