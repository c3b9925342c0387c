/*
 * Checks Main against the stubbed host: each test wakes the plug-in, builds players whose reach
 * depends on a Rigidbody's mass, then calls Run.Update once and reads the Interactor left on each
 * body prefab.
 */
#:package xunit.v3@3.2.2
#:project ../src/InteractableRange.csproj
using InteractableRange;
using RoR2;
using UnityEngine;
using Xunit;

public class MainTests
{
    static GameObject Player(float mass)
    {
        GameObject player = new GameObject();
        player.AddComponent<PlayerCharacterMasterController>();
        player.AddComponent<CharacterBody>();
        player.AddComponent<Rigidbody>().mass = mass;
        // Gives back the body prefab, not the player, because that is where the Interactor is
        // read.
        return player.AddComponent<CharacterMaster>().bodyPrefab = new GameObject();
    }

    [Fact]
    public void AwakeHooksRunUpdateToSetReachFromMass()
    {
        bool runUpdated = false;
        // Added before Main's hook, so it only runs if Main's hook calls orig.
        On.RoR2.Run.Update += (orig, self) => runUpdated = true;
        new GameObject().AddComponent<Main>().Awake();
        GameObject light = Player(0), heavy = Player(100);
        new GameObject().AddComponent<Run>().Update();
        Assert.Equal(1f, light.GetComponent<Interactor>().maxInteractionDistance);
        Assert.Equal(6f, heavy.GetComponent<Interactor>().maxInteractionDistance);
        Assert.NotNull(heavy.GetComponent<InteractionDriver>());
        Assert.True(runUpdated);
    }

    [Fact]
    public void SkipsPlayerWithoutBodyAndReusesInteractorOnPrefab()
    {
        new GameObject().AddComponent<Main>().Awake();
        // Its master has no body, so hasBody is false and the update must pass over it.
        GameObject noBody = new GameObject();
        noBody.AddComponent<PlayerCharacterMasterController>();
        noBody.AddComponent<CharacterMaster>();
        Interactor interactor = Player(100).AddComponent<Interactor>();
        new GameObject().AddComponent<Run>().Update();
        Assert.Equal(6f, interactor.maxInteractionDistance);
    }
}
