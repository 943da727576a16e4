// The start: plays the plug-in loader's and the game's part, in the folder it is run from.
using System;
using System.Linq;
using EnemyPitchPatch;
using UnityEngine;

// The loader adds the plug-in to an object, so its Awake binds the settings, patches and logs.
GameObject pluginObject = new GameObject();
pluginObject.AddComponent<Plugin>();

EnemyAI[] enemies =
{
    Game.Spawn<EnemyAI>(),
    Game.Spawn<JesterAI>(),
    Game.Spawn<ClaySurgeonAI>(),
    Game.Spawn<MaskedPlayerEnemy>(),
};

foreach (EnemyAI enemy in enemies)
{
    // The engine runs Start once, then Update each frame.
    enemy.Start();
    enemy.Update();
    Console.WriteLine(
        $"{enemy.GetType().Name} pitch: "
            + string.Join(", ", enemy.GetComponentsInChildren<AudioSource>(true).Select(source => source.pitch))
    );
}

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
}
