/*
 * Checks combat visuals, animations and UI behaviours in scenes each test builds from new game
 * objects and registered prefabs. Time moves only through Run, so delays, fades and moves are
 * checked at fixed points. Prefab-backed factories need their resource path registered before they
 * are called. Objects whose setup reads fields are kept inactive until those fields are filled.
 * Clicks are simulated by sending OnMouseDown or OnMouseEnter to objects found by name.
 */
using System.Collections.Generic;
using GameAction;
using UnityEngine;
using Xunit;

public class VisualsAndUITests : SceneTest
{
    /// <summary>
    /// Each call makes its own game object, so components added this way never share a transform.
    /// </summary>
    private static T Add<T>(string name = "Object") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    [Fact]
    public void FactoriesGiveTheirPrefabsComponent()
    {
        GameObject prefab = new GameObject("Whip");
        prefab.AddComponent<WhipTravelExplodeFXCombatAnimation>();
        // Both factories load their prefab from a fixed resource path, so each prefab is
        // registered before the factory call. The asserts show that the returned animation is the
        // component found on that prefab.
        Resources.Register("Art/CombatAnimations/FireWhipAnimation", prefab);
        GameObject pull = new GameObject("Pull");
        pull.AddComponent<PullAttackAnimation>();
        Resources.Register("Art/CombatAnimations/AkhlutAttack", pull);
        Assert.IsType<WhipTravelExplodeFXCombatAnimation>(CombatAnimationFactory.CreateFireWhipAnimation());
        Assert.IsType<PullAttackAnimation>(EnemyCombatAnimationFactory.CreateAkhlutAttackAnimation());
    }

    [Fact]
    public void AnimationCallsBackWhenItsLengthenedTimeHasRun()
    {
        ITargetedCombatAnimation animation = Make.Animation();
        bool done = false;
        animation.BeginAnimation(() => done = true);
        // The extra 0.9 seconds keeps the callback from firing within the first second; by 1.5
        // seconds in total it has fired.
        animation.IncreaseAnimationTime(0.9f);
        Run(1f);
        Assert.False(done);
        Run(0.5f);
        Assert.True(done);
    }

    [Fact]
    public void CombatVisualsOpenPlaceCloseAndDestroy()
    {
        // The collider is a child of the camera tagged MainCamera; CloseCombat turns it off at
        // once, before any frames run.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        BoxCollider collider = Add<BoxCollider>();
        collider.transform.parent = camera.transform;
        CombatVisuals visuals = Visuals();
        GameObject go = visuals.gameObject;
        visuals.BeginCombat();
        Run(1f);
        // After a second of frames the opening has reached its full height of 1.
        Assert.Equal(1f, go.transform.localScale.y);

        CombatCharacterVisuals first = Character(), second = Character();
        first.SetupAsDefender(Make.Character(), false, visuals);
        second.SetupAsDefender(Make.Character(), true, visuals);
        // The first defender sits on the defender anchor at (100, 0, 0). The one set up with true
        // is raised by 20 on y. Both go to layer 8 at scale 32.
        Assert.Equal(new Vector3(100f, 0f, 0f), first.GetPosition());
        Assert.Equal(new Vector3(100f, 20f, 0f), second.GetPosition());
        Assert.Equal(8, first.gameObject.layer);
        Assert.Equal(32f, first.transform.localScale.x);

        bool closed = false;
        visuals.CloseCombat(() => closed = true);
        Assert.False(collider.enabled);
        // About 2.6 seconds after CloseCombat the callback has run and the CombatVisuals object is
        // gone. The character visuals survive, detached from it.
        Run(2.6f);
        Assert.True(closed);
        Assert.Null(GameObject.Find("CombatVisuals"));
        Assert.NotNull(first.gameObject);
        Assert.Null(first.transform.parent);
    }

    private static CombatVisuals Visuals()
    {
        GameObject go = new GameObject("CombatVisuals");
        // The object stays inactive while its position objects are assigned, so the component is
        // only activated once those fields are set.
        go.SetActive(false);
        CombatVisuals visuals = go.AddComponent<CombatVisuals>();
        visuals._attackerPosition = new GameObject("A");
        visuals._defenderPosition = new GameObject("D");
        // Only the defender anchor is moved, which is where the (100, 0, 0) positions in the
        // open-and-close test come from.
        visuals._defenderPosition.transform.position = new Vector3(100f, 0f, 0f);
        go.SetActive(true);
        return visuals;
    }

    private static CombatCharacterVisuals Character()
    {
        CombatCharacterVisuals c = Add<CombatCharacterVisuals>("Unit");
        c._hpText = Add<TextMesh>();
        c._blockText = Add<TextMesh>();
        c._strengthText = Add<TextMesh>();
        return c;
    }

    [Fact]
    public void CharacterVisualsShowChangesAndRaiseDiedEvent()
    {
        CombatCharacterVisuals visuals = Character();
        CombatCharacter c = new CombatCharacter("C", 10, false, visuals);
        visuals.SetupAsAttacker(c, false, Visuals());
        bool died = false;
        visuals.DiedEvent += () => died = true;
        c.AddBlock(2);
        c.Strength = 3;
        // Of 5 damage, the 2 block soaks 2 and HP falls from 10 to 7, giving 7/10 and block 0. The
        // next 7 damage is lethal and raises DiedEvent.
        c.Damage(5);
        Assert.Equal("7/10", visuals._hpText.text);
        Assert.Equal("0", visuals._blockText.text);
        Assert.Equal("3", visuals._strengthText.text);
        c.Damage(7);
        Assert.True(died);
    }

    /// <summary>
    /// Holds the objects CreatePicker wires up, plus the action handed to its callback.
    /// </summary>
    private class Picker
    {
        public InputActionPicker Input;
        public CardHand Hand;
        public SimpleButton EndTurn;
        public ICombatAction Picked;
    }

    private static Picker CreatePicker(params ICombatAction[] actions)
    {
        Picker p = new Picker { Input = Add<InputActionPicker>(), Hand = Add<CardHand>(), EndTurn = Add<SimpleButton>() };
        Tab combat = Add<Tab>(), world = Add<Tab>();
        combat.gameObject.AddComponent<TextMesh>();
        world.gameObject.AddComponent<TextMesh>();
        // Both tabs need a TextMesh on their object before Init. The picker starts combat and then
        // offers the actions; the chosen action lands in Picked.
        p.Input.Init(p.Hand, combat, world, p.EndTurn, Make.Mana(0, 0, 0));
        p.Input.BeginCombat();
        CombatCharacter owner = Make.Character();
        p.Input.BeginPickingAction(new List<ICombatAction>(actions), new List<CombatCharacter> { owner }, new List<CombatCharacter>(), (a) => p.Picked = a, false, owner);
        return p;
    }

    private static ICombatAction Focus(string name)
    {
        CombatCharacter owner = Make.Character();
        PerformGenericAction action = new PerformGenericAction(() => { }, new SelfTargetPicker(owner), Make.Animation(), Make.Free(), owner, true, false, name, "");
        // Every action made here is ranged and needs focus, which is what limits the hand to one
        // such card.
        action.SetRequiresFocus();
        return action;
    }

    [Fact]
    public void InputActionPickerAllowsOneFocusCardAndEndTurnHandsOverTheCombo()
    {
        ICombatAction a = Focus("A"), b = Focus("B");
        Picker p = CreatePicker(a, b);
        Card cardB = GameObject.Find("Card:B").GetComponent<Card>();
        Assert.True(cardB.IsActive);
        // Playing focus card A greys out B. Removing A through its Combo object frees B again and
        // destroys that Combo object. With only B played, ending the turn hands over a combo
        // holding just B and hides the end-turn button.
        GameObject.Find("Card:A").SendMessage("OnMouseDown");
        Assert.False(cardB.IsActive);
        GameObject.Find("Combo:A").SendMessage("OnMouseDown");
        Assert.True(cardB.IsActive);
        Assert.Null(GameObject.Find("Combo:A"));
        GameObject.Find("Card:B").SendMessage("OnMouseDown");
        p.EndTurn.gameObject.SendMessage("OnMouseDown");
        MultiActionCombatAction combo = Assert.IsType<MultiActionCombatAction>(p.Picked);
        Assert.Equal(new List<ICombatAction> { b }, combo.GetNestedActions());
        Assert.False(p.EndTurn.gameObject.activeSelf);
    }

    [Fact]
    public void TargetChooserHandsBackTheClickedCharacterAndClearsHighlights()
    {
        new GameObject("UICamera").AddComponent<Camera>();
        GameObject go = new GameObject("Chooser");
        go.AddComponent<LineRenderer>();
        TargetChooser chooser = go.AddComponent<TargetChooser>();
        chooser._visuals = Add<TextMesh>("Prompt");
        CardHand hand = Add<CardHand>();
        chooser.Init(hand);
        // One frame after Init is run before picking, and another after BeginPicking, so the
        // highlight and the 50-point line exist before the asserts.
        Run(Frame);
        CombatCharacterVisuals art = Character();
        CombatCharacter target = new CombatCharacter("T", 5, false, art);
        CombatCharacter chosen = null;
        chooser.BeginPicking(new List<CombatCharacter> { target }, target, (c) => chosen = c);
        Run(Frame);
        Assert.NotNull(GameObject.Find("Highlight"));
        Assert.True(chooser.GetComponent<LineRenderer>().positions.Count == 50);
        // Clicking the target's visuals returns that target. It also removes the highlight, the
        // click callback and the prompt shown by the chooser.
        art.gameObject.SendMessage("OnMouseDown");
        Assert.Same(target, chosen);
        Assert.Null(GameObject.Find("Highlight"));
        Assert.Null(art.GetComponent<MouseClickCallback>());
        Assert.False(chooser._visuals.gameObject.activeSelf);
    }

    [Fact]
    public void TabManagerKeepsOneTabActiveArrangesAndScootsIn()
    {
        GameObject prefab = new GameObject("Tab");
        prefab.AddComponent<Tab>();
        prefab.AddComponent<TextMesh>();
        // The prefab is 10 wide, which gives the first tab its -5 placement and the 5 offset of
        // the active tab.
        prefab.transform.localScale = new Vector3(10f, 1f, 1f);
        Resources.Register("UI/LeftTab", prefab);
        TabManager manager = Add<TabManager>();
        manager._orientation = TabManager.TabOrientation.Left;
        Tab a = manager.AddTab("A"), b = manager.AddTab("B");
        Assert.Equal(new Vector3(0f, -5f, 0f), a.transform.position);
        b.gameObject.SendMessage("OnMouseDown");
        // After B is clicked and A is made active again, only A keeps an offset of 5.
        a.SetActive();
        Assert.Equal(0f, b.Offset);
        Assert.Equal(5f, a.Offset);
        manager.ScootIn();
        Run(1f);
        // After scooting in, the manager is at (-154, 5, 0). A at (-149, 0, 0) is the manager
        // shifted by A's 5 offset in x and -5 in y.
        Assert.Equal(new Vector3(-154f, 5f, 0f), manager.transform.position);
        Assert.Equal(new Vector3(-149f, 0f, 0f), a.transform.position);
    }

    [Fact]
    public void FadesReachTheirFinalAlphaAfterTheDelay()
    {
        Sprite sprite = Add<Sprite>();
        FadeSprite fadeSprite = sprite.gameObject.AddComponent<FadeSprite>();
        fadeSprite._delay = 1f;
        TextMesh text = Add<TextMesh>();
        text.gameObject.AddComponent<FadeText>();
        Run(1f);
        // Traced with a 1-second delay: alpha is still 1 at 1 s, about 0.25 at 2.5 s and 0 by 3.5
        // s. FadeText reaches 0 as well and removes its own component.
        Assert.Equal(1f, sprite.GetTintColor().a);
        Run(1.5f);
        Assert.InRange(sprite.GetTintColor().a, 0.2f, 0.3f);
        Run(1f);
        Assert.Equal(0f, sprite.GetTintColor().a);
        Assert.Equal(0f, text.color.a);
        Assert.Null(text.GetComponent<FadeText>());
    }

    [Fact]
    public void MoveGameObjectWaitsForItsDelayThenMoves()
    {
        MoveGameObject move = Add<MoveGameObject>();
        move._finalPosition = new Vector3(10f, 0f, 0f);
        move._delay = 1f;
        move._moveTime = 1f;
        Run(1f);
        // With a 1-second delay and a 1-second move to x = 10, x is 0 at 1 s, about halfway at 1.5
        // s and exactly 10 at 2.5 s.
        Assert.Equal(0f, move.transform.position.x);
        Run(0.5f);
        Assert.InRange(move.transform.position.x, 4f, 6f);
        Run(1f);
        Assert.Equal(10f, move.transform.position.x);
    }

    [Fact]
    public void ZoomInComesBackFromAScreenAway()
    {
        GameObject go = new GameObject("Zoom");
        // The direction is set while the object is inactive, so on activation it is first pushed
        // one screen width to the left. One second of frames brings it back to x = 5.
        go.SetActive(false);
        go.transform.position = new Vector3(5f, 0f, 0f);
        go.AddComponent<ZoomIn>()._direction = ZoomIn.Direction.Left;
        go.SetActive(true);
        Assert.Equal(5f - Screen.width, go.transform.position.x);
        Run(1f);
        Assert.Equal(5f, go.transform.position.x);
    }

    [Fact]
    public void ManaDeltaShowsThenFadesAndHides()
    {
        UIManaDelta delta = Add<TextMesh>().gameObject.AddComponent<UIManaDelta>();
        TextMesh text = delta.GetComponent<TextMesh>();
        // A positive delta shows with a plus sign in green and is half faded at 1.5 s. By 2.5 s
        // its object is hidden. A negative delta reuses the same text, turns it red and drops the
        // plus sign.
        delta.SetDelta(3);
        Assert.Equal("+3", text.text);
        Run(1.5f);
        Assert.InRange(text.renderer.material.color.a, 0.4f, 0.6f);
        Assert.Equal(1f, text.renderer.material.color.g);
        Run(1f);
        Assert.False(text.gameObject.activeSelf);
        delta.SetDelta(-2);
        Assert.Equal("-2", text.text);
        Assert.Equal(Color.red.r, text.renderer.material.color.r);
    }

    [Fact]
    public void SmallUIBehaviours()
    {
        ChangeTextOnMouseOver change = Add<ChangeTextOnMouseOver>();
        change._toChange = Add<TextMesh>();
        change.gameObject.SendMessage("OnMouseEnter");
        Assert.Equal("Blah", change._toChange.text);

        Add<UnlockAllButton>().Activate();
        Assert.True(SaveSystem.AllUnlocked);

        FlashVisualHelper flash = Add<FlashVisualHelper>();
        // Boxes are only checked after a frame has run; none is drawn until
        // BeginChoosingSecondAction is called, and then exactly one appears at x = 350.
        Run(Frame);
        Assert.Empty(GUI.Boxes);
        flash.BeginChoosingSecondAction();
        Run(Frame);
        Assert.Equal("Pick Second Action", Assert.Single(GUI.Boxes).Value);
        Assert.Equal(350f, GUI.Boxes[0].Key.x);
    }

    [Fact]
    public void TagsStackUpwardAndUnknownTagsTakeNoSlot()
    {
        GameObject parent = new GameObject("Card");
        TagDescriptionHelper helper = new TagDescriptionHelper(Vector3.zero, parent.transform);
        helper.AddTag("Ranged");
        helper.AddTag("Unknown");
        // The unknown tag takes no slot, so Focus sits second, at y = 1.05 (z = -200), and the
        // total height is 2.1 for two tags. After Hide no active Tag:Focus object can be found,
        // and Clear brings the height back to 0.
        helper.AddTag("Focus");
        Assert.Equal(new Vector3(0f, 1.05f, -200f), GameObject.Find("Tag:Focus").transform.position);
        Assert.Equal(2.1f, helper.GetHeightOfTags(), 3);
        helper.Hide();
        Assert.Null(GameObject.Find("Tag:Focus"));
        helper.Clear();
        Assert.Equal(0f, helper.GetHeightOfTags());
    }
}
