using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program's host on a scene, as a player would, with a fixed seed.
public abstract class Play
{
    protected readonly Host host = new Host(TextWriter.Null);

    protected Play(string scene)
    {
        Random.InitState(3);
        Run("axes 0 0", "release Mouse0", "load " + scene, "wait 0.1");
        if (scene == "FinalScene")
        {
            Find<Snail>().transform.position = new Vector3(-11, 16, 0);
        }
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            host.Execute(command);
        }
    }

    protected static T Find<T>() where T : Object => Object.FindAnyObjectByType<T>();

    protected static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();

    protected static bool Shown(string name) => All<Transform>().Any(transform => transform.gameObject.name == name);

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static PlayerMovement Player => Find<PlayerMovement>();

    protected static GameThing Game => Find<GameThing>();

    // A bullet of the player's that lands on the target.
    protected void Shoot(Component target)
    {
        Object.Instantiate(Player.bulletPrefab, target.transform.position, Quaternion.identity);
        Run("wait 0.02");
    }

    protected T Spawn<T>(GameObject prefab, float x, float y) where T : Enemy
    {
        GameObject enemy = Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        Game.enemyList.Add(enemy);
        Run("wait 0.02");
        return enemy.GetComponent<T>();
    }
}
