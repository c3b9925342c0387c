/*
 * Each run frame, this plugin sets every player's interaction reach from the mass of their body's
 * Rigidbody. A hook on the run's update calls CreateReachForBody first, which hands each player's
 * current body to MakeReach. MakeReach makes sure the body prefab has an InteractionDriver and an
 * Interactor, then writes the distance derived from GetSize.
 */
using BepInEx;
using System;
using UnityEngine;
using RoR2;
using System.Collections.ObjectModel;
using R2API.Utils;

namespace InteractableRange
{
    [BepInDependency("com.bepis.r2api", "2.5.14")]
    [R2API.Utils.R2APISubmoduleDependency(new string[]{"ResourcesAPI", "ItemAPI", "LanguageAPI", "PrefabAPI"})]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.EveryoneNeedSameModVersion)] 
    [BepInPlugin(ModGuid, ModName, ModVer)]
    public class Main : BaseUnityPlugin
    {

        public const string ModGuid = "com.GarvaVan.InteractableRange";
        public const string ModName = "Interactable Range";
        public const string ModVer = "2.1.0";

        public void Awake()
        {
            Logger.LogMessage("Loaded Dynamic Reach!");
            Hooks();
        }

        public void Hooks()
        {
            Logger.LogMessage("Calling Hooks...");
            // The custom step runs before orig.Invoke, so reach is recomputed ahead of the run's
            // normal update on every frame.
            On.RoR2.Run.Update += (orig, self) =>
            {
                CreateReachForBody();
                orig.Invoke(self);
            };
        }

        private void MakeReach(CharacterBody body)
        {
            if(body)
            {
                // Components are read from and added to the master's body prefab, not the body
                // instance passed in.
                GameObject bodyObj = body.master.bodyPrefab;
                InteractionDriver driver = bodyObj.GetComponent<InteractionDriver>();
                if (!driver)
                {
                    driver = bodyObj.AddComponent<InteractionDriver>();
                }

                Interactor interactor = bodyObj.GetComponent<Interactor>();
                if (!interactor)
                {
                    interactor = bodyObj.AddComponent<Interactor>();
                }

                // Reach grows with the square root of mass: a mass of 100 gives 10, halved to 5,
                // plus 1 for a distance of 6.
                interactor.maxInteractionDistance = (float)(Math.Sqrt(GetSize(body)) / 2 + 1);
                Logger.LogMessage("Size: " + interactor.maxInteractionDistance.ToString());
            }
        }

        public void CreateReachForBody()
        {
            ReadOnlyCollection<PlayerCharacterMasterController> players = PlayerCharacterMasterController.instances;
            for (int i = 0; i < players.Count; i++)
            {
                // Players whose master has no body are skipped.
                if (players[i].master.hasBody)
                {
                    MakeReach(players[i].master.GetBody());
                }
            }
        }

        public float GetSize(CharacterBody body)
        {
            return body.GetComponent<Rigidbody>().mass;
        }
    }

}
