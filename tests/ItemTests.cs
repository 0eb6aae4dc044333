using UnityEngine;
using Xunit;
using static Item.ItemType;

public class ItemTests : Session
{
    private static PlayerController Player => Room.Active;

    public ItemTests()
    {
        SkipTutorial();
    }

    [Fact]
    public void NewItemsTakeTheFirstSlotAndTheBoxShowsThem()
    {
        Player.AddItem(bucket);
        Player.AddItem(key);
        Assert.Equal(new[] { "key", "bucket" }, new[] { "Slot 1", "Slot 2" }.Select(s => Obj(s).GetComponent<SpriteRenderer>().sprite.name));
        Keys("wait 120");
        Assert.Contains("inventory: key", Room.Screen());
        Keys("wait 10");
        Assert.DoesNotContain("inventory", Room.Screen());

        Keys("i");
        Assert.Contains("inventory: key, bucket", Room.Screen());
        Player.RemoveItem(bucket);
        Assert.True(Player.HasItem(key) && !Player.HasItem(bucket));
        Assert.Contains("inventory: key", Room.Screen());
        Keys("i");
        Assert.DoesNotContain("inventory", Room.Screen());
    }

    [Fact]
    public void TheBucketIsPickedUpOnceAndGoneAfterFiveSeconds()
    {
        Beside("Bucket");
        Keys("space", "space");
        Assert.True(Player.HasItem(bucket));
        Assert.Null(Obj("Bucket").GetComponent<SpriteRenderer>().sprite);
        Player.RemoveItem(bucket);
        Assert.False(Player.HasItem(bucket));
        Keys("wait 240");
        Assert.True(Obj("Bucket").activeSelf);
        Keys("wait 15");
        Assert.False(Obj("Bucket").activeSelf);
        Assert.False(Player.HasInteractable());
    }

    [Fact]
    public void BarrelsFillTheEmptyBucket()
    {
        foreach (var (barrel, filled, content) in new[] { ("Water barrel", bucket_water, "Water"),
            ("Gunpowder barrel", bucket_gunpowder, "Gunpowder"), ("Oil barrel", bucket_oil, "Oil") })
        {
            if (barrel == "Oil barrel")
                Player.ChangeTime();
            Beside(barrel);
            Assert.Equal($"This Barrel is full of {content}.", Use());
            Player.AddItem(bucket);
            Assert.Equal($"This Barrel is full of {content}.\nI took some.", Use());
            Assert.True(Player.HasItem(filled) && !Player.HasItem(bucket));
            Player.RemoveItem(filled);
        }
    }

    [Fact]
    public void TheShelfDropsTheKeyThatOpensTheDoor()
    {
        Beside("Door");
        Assert.Equal("The Door is locked", Use());
        Beside("Shelf");
        Assert.Equal("I shook the Shelf and a Key fell down.", Use());
        Assert.Equal(Obj("Shelf").transform.position + new Vector3(-2f, -1f, 0f), Obj("Key").transform.position);
        Assert.StartsWith("Reactor 3000 Guidebook Page 3", Use());

        Beside("Key", 1f, 0f);
        Assert.Equal("I picked up the Key.", Use());
        Assert.False(Obj("Key").activeSelf);
        Assert.True(Player.HasItem(key));
        Beside("Door");
        Assert.Equal("I used the Key. It broke off.", Use());
        Assert.False(Player.HasItem(key));
    }

    [Fact]
    public void TheReactorTakesOilAndThePastOneOpensTheWay()
    {
        Beside("Reactor");
        Assert.Equal("It doesn't seem to work.", Use());
        foreach (var (filled, said) in new[] { (bucket_water, "The Machine just flushed"), (bucket_gunpowder, "I heared a Boom") })
        {
            Player.AddItem(filled);
            Assert.StartsWith(said, Use());
            Assert.True(Player.HasItem(bucket) && !Player.HasItem(filled));
            Player.RemoveItem(bucket);
        }
        Player.AddItem(bucket_oil);
        Assert.StartsWith("It's working", Use());
        Assert.False(Player.HasItem(bucket_oil));
        Assert.StartsWith("I think I can see fuel in the Tank", Use());

        Player.ChangeTime();
        Beside("Reactor (past)");
        Assert.StartsWith("I pulled the Lever.", Use());
        Assert.All(new[] { "Barrel 1", "Barrel 2", "Rubble", "Door 1", "Door 2" }, name => Assert.False(Obj(name).activeSelf));
        Assert.True(Obj("Hole 1").activeSelf && Obj("Hole 2").activeSelf);
        Assert.Equal("The Door is open. I can leave now.", Use());
    }

    [Fact]
    public void GiveOilAdvancesTheReactorAsOilDoes()
    {
        Obj("Reactor").GetComponent<Reactor>().GiveOil();
        Beside("Reactor");
        Assert.StartsWith("I think I can see fuel in the Tank", Use());
    }
}
