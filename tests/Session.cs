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
}
