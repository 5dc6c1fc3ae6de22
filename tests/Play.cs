using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scenes share the engine's and the game's statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game on a new device as example/ does and drives it with the example's commands.
/// </summary>
public static class Play
{
    public static void fresh()
    {
        PlayerPrefs.DeleteAll();
        foreach (Type type in new[] { typeof(PlayerModel), typeof(Levels), typeof(BusinessLevels), typeof(Snipers), typeof(GameManager) })
        {
            type.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
        Registry.setString("defaultMainMenuPage", "");
    }

    public static void start()
    {
        fresh();
        Commands.start();
    }

    public static void run(params string[] commands)
    {
        Engine.log.Clear();
        foreach (string command in commands)
        {
            Commands.run(command);
        }
    }

    // From the Missions page, with ammo bought for the free rifle.
    public static void mission(int index)
    {
        start();
        Levels.instance.setLevel(index);
        run("tap HomeMenu_MissionButton", "tap LevelMenu_StartButton", "tap EquipMenu_BuyButton", "tap EquipMenu_StartButton");
    }

    // A new touch on the named visible object, dx, dy pixels off its middle, held, then lifted.
    public static void touchAside(string name, float dx, float dy)
    {
        GameObject target = shown(name);
        Engine.touchDown(target, script<Camera>("UICamera").WorldToScreenPoint(target.transform.position) + new Vector3(dx, dy, 0f));
        run("wait 0.1");
        Engine.touchUp();
        run("wait 0.1");
    }

    public static GameObject shown(string name)
    {
        return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
    }

    public static string text(string name)
    {
        return shown(name).GetComponent<TextMesh>().text;
    }

    public static bool logged(string line)
    {
        return Engine.log.Contains(line);
    }

    public static T script<T>(string objectName) where T : Component
    {
        return Engine.objects.Find(g => g.name == objectName).GetComponent<T>();
    }
}
