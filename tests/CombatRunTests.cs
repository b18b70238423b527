/*
 * Plays a whole example fight through simulated clicks: each loop picks the Attack card, targets
 * the pikeman, ends the turn and lets three seconds of frames pass, until combat is over or four
 * turns have gone by.
 */
using UnityEngine;
using Xunit;

public class CombatRunTests : SceneTest
{
    [Fact]
    public void PlayerAttacksUntilThePikemanDiesThenCombatCloses()
    {
        ExampleScene scene = new ExampleScene();
        Run(Frame);
        GameObject pikeman = GameObject.Find("Pikeman");
        Assert.Equal("Sorcerer's turn", scene.State.text);

        for (int turn = 0; turn < 4 && !scene.Starter.CombatOver; turn++)
        {
            Assert.True(ExampleScene.Click("Card:Attack"));
            Assert.True(ExampleScene.Click("Pikeman"));
            Assert.True(ExampleScene.Click("EndTurn"));
            Run(3f);
        }

        Assert.True(scene.Starter.CombatOver);
        Assert.Equal("Victory", scene.State.text);
        Assert.Equal("0/20", pikeman.GetComponent<CombatCharacterVisuals>()._hpText.text);
        Assert.NotNull(GameObject.Find("CombatVisuals"));
        // The victory state still shows the combat visuals; only a further three seconds of frames
        // remove them.
        Run(3f);
        Assert.Null(GameObject.Find("CombatVisuals"));
    }
}
