using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new play session, as in Unity: the scripts' static state back at its start, then the example's scene.
public abstract class Session
{
    protected Session()
    {
        foreach (FieldInfo field in typeof(Tutorial).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly))
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        Room.Build();
    }

    protected static void Keys(params string[] lines)
    {
        foreach (string line in lines)
            Assert.True(Room.Play(line), line);
    }

    protected static GameObject Obj(string name)
    {
        return Engine.objects.Single(o => o.name == name);
    }

    // For the jobs after the tutorial: the tutorial out of the way, the players awake.
    protected static void SkipTutorial()
    {
        Obj("Tutorial").SetActive(false);
        Room.present.UnlockMovement();
        Room.past.UnlockMovement();
    }

    protected static void Beside(string name, float x = 0f, float y = -1.2f)
    {
        Room.Active.transform.position = Obj(name).transform.position + new Vector3(x, y, 0f);
        Keys("wait 2");
    }

    // Presses the key and returns the text box's first page, then reads on until the box closes.
    protected static string Use(string key = "space")
    {
        Keys(key, "wait 60");
        string firstPage = Room.Written();
        for (int page = 0; page < 8 && Room.Written() != ""; page++)
            Keys("enter", "enter", "wait 60");
        Assert.Equal("", Room.Written());
        return firstPage;
    }
}
