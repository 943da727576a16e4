// The start: plays the plug-in loader's and the game's part, in the folder it is run from.
using EnemyPitchPatch;
using UnityEngine;

// The loader adds the plug-in to an object, so its Awake binds the settings, patches and logs.
GameObject pluginObject = new GameObject();
pluginObject.AddComponent<Plugin>();

// Destroying the object calls the plug-in's OnDestroy, which removes its patches.
Object.Destroy(pluginObject);
