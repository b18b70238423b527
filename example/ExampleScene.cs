/*
 * Does the engine's part that a scene would: creates the scene's objects, registers blank
 * placeholder prefabs for the Resources paths the game loads, and hands the objects to the
 * game's start, CombatStarter.
 */
using UnityEngine;

/// <summary>
/// Builds, in code, every object that CombatStarter and the combat are wired to or load. It
/// registers placeholder prefabs first, then the cameras, the battle area, the target chooser and
/// the starter. The CombatVisuals and CombatStarter objects stay inactive while their fields are
/// filled and are activated only afterwards. Program keeps the instance to read State and drives
/// the combat through Click.
/// </summary>
public class ExampleScene
{
    public CombatStarter Starter;
    public TextMesh State;

    public ExampleScene()
    {
        // Each path gets an empty object that carries only the component type the loader will look
        // for on it.
        RegisterPrefab<AttackAnimation>("Prefabs/AttackAnimation");
        // One component type serves two paths, so the heal and growth placeholders differ only in
        // the path they are registered under.
        RegisterPrefab<TargetParticleFXCombatAnimation>("Art/CombatAnimations/HealAnimation");
        RegisterPrefab<TargetParticleFXCombatAnimation>("Art/CombatAnimations/GrowthAnimation");
        RegisterPrefab<TravelExplodeFXCombatAnimation>("Art/CombatAnimations/ArrowAttackAnimation");
        // RegisterPrefab returns the prefab, so the tab placeholder can also be given the TextMesh
        // that a tab shows its label in.
        RegisterPrefab<Tab>("UI/BottomTab").AddComponent<TextMesh>();

        // The MainCamera tag is what Unity's Camera.main looks up.
        GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.AddComponent<Camera>();
        new GameObject("Battlefield").AddComponent<BoxCollider>().transform.parent = mainCamera.transform;
        new GameObject("UICamera").AddComponent<Camera>();

        GameObject visuals = new GameObject("CombatVisuals");
        visuals.SetActive(false);
        CombatVisuals combatVisuals = visuals.AddComponent<CombatVisuals>();
        combatVisuals._attackerPosition = Child(visuals, "AttackerPosition", new Vector3(-100f, 0f, 0f));
        combatVisuals._defenderPosition = Child(visuals, "DefenderPosition", new Vector3(100f, 0f, 0f));
        // The same TextMesh becomes both the visuals' state text and State, so whatever
        // CombatVisuals writes there is what Program polls after each frame.
        combatVisuals._stateDescriptor = State = new GameObject("CombatState").AddComponent<TextMesh>();
        visuals.SetActive(true);

        GameObject chooser = new GameObject("TargetChooser");
        chooser.AddComponent<LineRenderer>();
        TargetChooser targetChooser = chooser.AddComponent<TargetChooser>();
        targetChooser._visuals = Child(chooser, "TargetPrompt", Vector3.zero).AddComponent<TextMesh>();
        targetChooser._visuals.text = "Pick a target";

        GameObject start = new GameObject("CombatStarter");
        start.SetActive(false);
        Starter = start.AddComponent<CombatStarter>();
        Starter._combatVisuals = combatVisuals;
        Starter._targetChooser = targetChooser;
        Starter._tabManager = new GameObject("TabManager").AddComponent<TabManager>();
        Starter._cardHand = new GameObject("CardHand").AddComponent<CardHand>();
        Starter._endTurnButton = new GameObject("EndTurn").AddComponent<SimpleButton>();
        Starter._manaSystem = new GameObject("ManaSystem").AddComponent<SorcererManaSystem>();
        start.SetActive(true);
    }

    /// <summary>
    /// The object is named after the path itself, and the new() constraint limits T to components
    /// constructible without arguments.
    /// </summary>
    private static GameObject RegisterPrefab<T>(string path) where T : Component, new()
    {
        GameObject prefab = new GameObject(path);
        prefab.AddComponent<T>();
        Resources.Register(path, prefab);
        return prefab;
    }

    private static GameObject Child(GameObject parent, string name, Vector3 position)
    {
        GameObject child = new GameObject(name);
        // The world position is set before parenting, and in Unity assigning transform.parent
        // keeps the world position, so the child stays at exactly this point.
        child.transform.position = position;
        child.transform.parent = parent.transform;
        return child;
    }

    // Delivers a mouse click to the named object, as the engine does.
    public static bool Click(string name)
    {
        // In Unity, GameObject.Find only returns active objects, so a character hidden by its own
        // Die can no longer be clicked.
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            return false;
        }
        // SendMessage calls OnMouseDown on every component of the object that has one; on a card,
        // this reaches CardHand.CardClicked.
        target.SendMessage("OnMouseDown");
        return true;
    }
}
