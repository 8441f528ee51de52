/*
 * Shared helpers: Level loads scene 1 and returns the player's controller, and Run discards each
 * status. The engine's state is static, so the tests run one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes with the example's commands.
static class Play
{
    public static PlayerController Level()
    {
        Game.Start(1);
        return Get<PlayerController>("Player");
    }

    public static void Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            Game.Run(command);
        }
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
