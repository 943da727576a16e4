// The start: plays the plug-in loader's and the game's part, in the folder it is run from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EnemyPitchPatch;
using UnityEngine;

// The game's network manager: this machine hosts, or joins another with the argument "client".
GameNetworkManager.Instance = new GameNetworkManager { isHostingGame = !args.Contains("client") };

// The loader adds the plug-in to an object, so its Awake binds the settings, patches and logs.
GameObject pluginObject = new GameObject();
pluginObject.AddComponent<Plugin>();

JesterAI jester = Game.Spawn<JesterAI>();
ClaySurgeonAI barber = Game.Spawn<ClaySurgeonAI>();
MaskedPlayerEnemy masked = Game.Spawn<MaskedPlayerEnemy>();

foreach (EnemyAI enemy in new[] { Game.Spawn<EnemyAI>(), jester, barber, masked })
{
    // The engine runs Start once, then Update each frame.
    enemy.Start();
    enemy.Update();
    AudioSource[] sources = enemy.GetComponentsInChildren<AudioSource>(true);
    Console.WriteLine(
        $"{enemy.GetType().Name} pitch: {string.Join(", ", sources.Select(source => source.pitch))}"
    );
}

Console.WriteLine($"JesterAI popUpTimer: {jester.popUpTimer}");
barber.HourChanged();
Console.WriteLine(
    $"ClaySurgeonAI intervals: {barber.currentInterval}, {barber.startingInterval}, "
        + barber.endingInterval
);
Console.WriteLine(
    $"MaskedPlayerEnemy killAnimation waits: {string.Join(", ", Game.Run(masked.killAnimation()))}"
);

// Destroying the object calls the plug-in's OnDestroy, which removes its patches.
UnityEngine.Object.Destroy(pluginObject);

public static class Game
{
    /// <summary>
    /// Spawns an enemy with an audio source at pitch 1 on itself and one on an inactive child.
    /// </summary>
    public static T Spawn<T>() where T : EnemyAI, new()
    {
        GameObject enemyObject = new GameObject();
        GameObject child = new GameObject();
        child.AddComponent<AudioSource>();
        child.SetActive(false);
        enemyObject.AddChild(child);
        enemyObject.AddComponent<AudioSource>();
        return enemyObject.AddComponent<T>();
    }

    /// <summary>
    /// Runs a coroutine to its end, as the engine does, and returns the length of each wait.
    /// </summary>
    public static List<float> Run(IEnumerator coroutine)
    {
        List<float> waits = new List<float>();

        while (coroutine.MoveNext())
        {
            if (coroutine.Current is WaitForSeconds wait)
            {
                waits.Add(wait.Seconds);
            }
        }

        return waits;
    }
}
