// Stand-in for the host that no registry serves: BepInEx, Unity, RoR2, R2API and On.RoR2 hooks, as far as
// src/Main.cs uses them. A player's parts sit on one GameObject.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }
    public class BepInDependency : Attribute { public BepInDependency(string guid, string version) { } }

    /// <summary>
    /// Messages go straight to the console here rather than through BepInEx's log listeners.
    /// </summary>
    public class ManualLogSource { public void LogMessage(object data) => Console.WriteLine(data); }

    public class BaseUnityPlugin : MonoBehaviour
    {
        protected ManualLogSource Logger = new ManualLogSource();
    }
}

namespace R2API.Utils
{
    public enum CompatibilityLevel { EveryoneMustHaveMod }
    public enum VersionStrictness { EveryoneNeedSameModVersion }
    public class R2APISubmoduleDependency : Attribute { public R2APISubmoduleDependency(string[] names) { } }
    public class NetworkCompatibility : Attribute { public NetworkCompatibility(CompatibilityLevel level, VersionStrictness strictness) { } }
}

namespace UnityEngine
{
    /// <summary>
    /// Only a null reference counts as false in this stub, unlike Unity, where a destroyed object
    /// also tests false.
    /// </summary>
    public class Object { public static implicit operator bool(Object obj) => obj != null; }

    public class GameObject : Object
    {
        List<Component> components = new List<Component>();

        public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

        /// <summary>
        /// Adding a component here never calls its Awake, unlike Unity, which runs Awake on a new
        /// MonoBehaviour at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Rigidbody : Component { public float mass; }
}

namespace RoR2
{
    public class InteractionDriver : MonoBehaviour { }
    public class Interactor : MonoBehaviour { public float maxInteractionDistance; }

    public class CharacterBody : MonoBehaviour
    {
        public CharacterMaster master => GetComponent<CharacterMaster>();
    }

    public class CharacterMaster : MonoBehaviour
    {
        public GameObject bodyPrefab;
        public bool hasBody => GetBody();

        public CharacterBody GetBody() => GetComponent<CharacterBody>();
    }

    public class PlayerCharacterMasterController : MonoBehaviour
    {
        static List<PlayerCharacterMasterController> players = new List<PlayerCharacterMasterController>();
        public static ReadOnlyCollection<PlayerCharacterMasterController> instances = players.AsReadOnly();

        public PlayerCharacterMasterController() => players.Add(this);

        public CharacterMaster master => GetComponent<CharacterMaster>();
    }

    public class Run : MonoBehaviour
    {
        // The newest hook runs first; its orig leads to the one before, down to the run's own empty update.
        public void Update()
        {
            Action<Run> orig = run => { };
            foreach (Action<Action<Run>, Run> hook in On.RoR2.Run.Update?.GetInvocationList() ?? new Delegate[0])
            {
                Action<Run> next = orig;
                orig = run => hook(next, run);
            }
            orig(this);
        }
    }
}

namespace On.RoR2
{
    public static class Run
    {
        public static Action<Action<global::RoR2.Run>, global::RoR2.Run> Update;
    }
}
