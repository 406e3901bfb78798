using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and builds what it needs, as a scene and the Inspector would.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        Pausa.isPaused = false;
    }

    protected static GameObject Make(string tag, float x, float y, params Type[] components)
    {
        var go = new GameObject(tag, components) { tag = tag };
        go.transform.position = new Vector3(x, y);
        return go;
    }

    protected static GameObject Trigger(GameObject go)
    {
        go.GetComponent<Collider2D>().isTrigger = true;
        return go;
    }

    /// <summary>A player tagged Player with vida, HP_Min and HP_Max at 100, its bar and its animator.</summary>
    protected static Player MakePlayer(float x, float y, params Type[] scripts)
    {
        Type[] parts = { typeof(Rigidbody2D), typeof(Collider2D), typeof(SpriteRenderer), typeof(Animator), typeof(Image), typeof(Player) };
        Player player = Make("Player", x, y, parts.Concat(scripts).ToArray()).GetComponent<Player>();
        player.vida = player.HP_Min = player.HP_Max = 100;
        player.barra = player.GetComponent<Image>();
        player.animator = player.GetComponent<Animator>();
        player.GetComponent<CambiarRotacion>()?.Set("personaje", player.GetComponent<SpriteRenderer>());
        return player;
    }

    /// <summary>A door spawner whose door and prefab are a prefab tagged door.</summary>
    protected static Spawnerpuerta MakeRoom()
    {
        Spawnerpuerta room = Make("room", 0, 0, typeof(Spawnerpuerta)).GetComponent<Spawnerpuerta>();
        room.doorPrefab = room.Prefab = Host.Prefab(Make("door", 0, 0));
        room.spawnPoint = room.spawnPoint2 = room.transform;
        return room;
    }

    /// <summary>Hands a script a collision with other at two contact points, as Unity does where two edges meet.</summary>
    protected static void TouchAtTwoPoints(MonoBehaviour script, GameObject other)
    {
        var contact = new ContactPoint2D { collider = other.GetComponent<Collider2D>() };
        script.GetType().GetMethod("OnCollisionEnter2D", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(script, new object[] { new Collision2D { gameObject = other, contacts = new[] { contact, contact } } });
    }

    protected static int Count(string tag) => Host.objects.Count(go => go.CompareTag(tag));
}
