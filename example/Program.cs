/*
 * Starts the example combat: builds the scene, then clicks the objects named on the command line
 * in order, running frames between, and prints the combat state after each turn.
 * Usage: dotnet run --project example -- Card:Attack Pikeman EndTurn ...
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    private const float FrameTime = 1f / 30f;

    public static int Main(string[] args)
    {
        ExampleScene scene = new ExampleScene();
        EngineHost.RunFrame(FrameTime);
        List<GameObject> characters = new List<GameObject> { GameObject.Find("Sorcerer"), GameObject.Find("Pikeman") };
        string state = null;
        foreach (string name in args)
        {
            if (!ExampleScene.Click(name))
            {
                Console.WriteLine("No object named " + name + " to click.");
            }
            for (int frame = 0; frame < 150; frame++)
            {
                EngineHost.RunFrame(FrameTime);
                if (scene.State.text != state)
                {
                    state = scene.State.text;
                    Print(state, characters);
                }
            }
        }
        return 0;
    }

    private static void Print(string state, List<GameObject> characters)
    {
        Console.WriteLine(state);
        foreach (GameObject character in characters)
        {
            CombatCharacterVisuals visuals = character.GetComponent<CombatCharacterVisuals>();
            Console.WriteLine("  " + character.name + ": HP " + visuals._hpText.text + ", block " + visuals._blockText.text
                + ", strength " + visuals._strengthText.text);
        }
    }
}
