// A plain stand-in for the Unity engine's scenes; the start sets the build settings.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public class Scene
{
    public string name;
}

public enum LoadSceneMode { Single, Additive }

public static class SceneManager
{
    public static List<(string name, Action create)> scenes = new();
    public static List<Scene> loaded = new();
    internal static Scene loading;
    static Scene active;

    public static int sceneCountInBuildSettings => scenes.Count;
    public static Scene GetActiveScene() => active;
    public static void LoadScene(string name, LoadSceneMode mode) => LoadSceneAsync(scenes.FindIndex(s => s.name == name), mode);

    /// <summary>
    /// Unlike Unity, which loads over later frames and returns an AsyncOperation, this stub builds
    /// the scene at once and returns nothing.
    /// </summary>
    public static void LoadSceneAsync(int index, LoadSceneMode mode)
    {
        loading = new Scene { name = scenes[index].name };
        if(mode == LoadSceneMode.Single)
        {
            GameObject.all.Clear();
            loaded.Clear();
            active = loading;
        }
        loaded.Add(loading);
        scenes[index].create();
    }

    public static void UnloadSceneAsync(string name)
    {
        Scene scene = loaded.Find(s => s.name == name);
        loaded.Remove(scene);
        GameObject.all.RemoveAll(o => o.scene == scene);
    }
}
