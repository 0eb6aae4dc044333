using UnityEngine;
using Xunit;

public class PlayerTests : Session
{
    public PlayerTests()
    {
        SkipTutorial();
    }

    [Fact]
    public void TheAxesMoveTheActivePlayerAndTheCameraFollows()
    {
        Input.horizontal = Input.vertical = 1f;
        for (int frame = 0; frame < 10; frame++)
            Engine.Frame();
        Assert.Equal(1f, Room.present.GetComponent<Animator>().parameters["horizontalMovement"]);
        Assert.Equal(1f, Room.present.GetComponent<Animator>().parameters["verticalMovement"]);
        Keys("wait 2");

        Vector3 at = Room.present.transform.position;
        Assert.Equal(1f, at.magnitude, 3);
        Assert.Equal(at + Vector3.right * Room.TimeOffset, Room.past.transform.position);
        Assert.Equal(at + Vector3.back * 10, Obj("Main Camera").transform.position);
    }

    [Fact]
    public void PagesAreWrittenLetterByLetterAndTurnedByKeys()
    {
        Beside("Shelf");
        Use();
        Vector3 at = Room.present.transform.position;
        Keys("space", "wait 60");
        List<string> pages = new List<string> { Room.Written() };
        Textfield textField = Obj("Text").GetComponent<Textfield>();
        while (!textField.TextFinished() && pages.Count < 5)
        {
            Keys("enter", "wait 10");
            Assert.InRange(Room.Written().Length, 0, 2);
            Keys("d 10", "wait 60");
            pages.Add(Room.Written());
        }
        Assert.Equal(at, Room.present.transform.position);
        Assert.Equal(5, pages.Count);
        Assert.All(pages, page => Assert.InRange(page.Length, 1, 55));
        Assert.All(pages.Skip(1), page => Assert.StartsWith(" ", page));
        Assert.EndsWith("start all over again.", pages[^1]);

        textField.OpenText("Ok, I'm in some kind of Room.");
        Keys("wait 200");
        Assert.Equal("Ok, I'm in some kind of Room.", Room.Written());
        Keys("enter", "d 10");
        Assert.Equal("", Room.Written());
        Assert.NotEqual(at, Room.present.transform.position);

        at = Room.present.transform.position;
        textField.OpenText("");
        Keys("wait 10", "enter", "d 10");
        Assert.NotEqual(at, Room.present.transform.position);
    }

    [Fact]
    public void SpaceInspectsTheNearestThingInReach()
    {
        Assert.Equal("", Use());
        Beside("Poster");
        Assert.StartsWith("A Poster of the Reactor 3000", Use());
        Beside("Water barrel", 1.2f, -0.9f);
        Assert.Equal("This Barrel is full of Gunpowder.", Use());
        Keys("s 30");
        Assert.False(Room.present.HasInteractable());
        Assert.Equal("", Use());
    }

    [Fact]
    public void TheRiftsSwitchBetweenThePresentAndThePast()
    {
        Obj("Time rift").SetActive(true);
        Beside("Time rift");
        foreach (var (now, before) in new[] { (Room.past, Room.present), (Room.present, Room.past) })
        {
            Keys("space", "wait 2");
            Assert.True(now.HasTeleported() && !before.HasTeleported());
            Assert.True(now.GetComponent<BoxCollider2D>().enabled);
            Assert.False(before.GetComponent<BoxCollider2D>().enabled);
            Assert.Equal(now.transform.position + Vector3.back * 10, Obj("Main Camera").transform.position);
        }
    }
}
