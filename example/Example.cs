#:project ../src/InteractableRange.csproj
// Does the host's part: the loader starts the plug-in, and the engine plays one frame of a run.
using RoR2;
using UnityEngine;

new GameObject().AddComponent<InteractableRange.Main>().Awake();
foreach (string mass in args)
{
    GameObject player = new GameObject();
    player.AddComponent<PlayerCharacterMasterController>();
    player.AddComponent<CharacterMaster>().bodyPrefab = new GameObject();
    player.AddComponent<CharacterBody>();
    player.AddComponent<Rigidbody>().mass = float.Parse(mass);
}
new GameObject().AddComponent<Run>().Update();
