using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each case starts from an empty world; the level is the example's, loaded as the menu loads it.</summary>
public abstract class Play
{
    protected Play()
    {
        Host.Reset();
        grapple.grappling = false;
        SceneManager.builders = Scenes.All;
    }

    protected static GameObject Level()
    {
        SceneManager.LoadScene(1);
        SceneManager.LoadScene(2, LoadSceneMode.Additive);
        Frames(2);
        return GameObject.Find("Player");
    }

    protected static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Host.Frame();
    }

    /// <summary>Holds the key for one frame, then lets it go.</summary>
    protected static void Press(KeyCode key)
    {
        Input.held.Add(key);
        Frames(1);
        Input.held.Remove(key);
    }

    /// <summary>The cursor over a world point.</summary>
    protected static void Aim(float x, float y)
    {
        var c = Camera.main.transform.position;
        Input.mousePosition = new Vector3(400 + (x - c.x) * 60, 300 + (y - c.y) * 60, 0);
    }

    protected static GameObject Bug() => GameObject.Find("Bug");
    protected static T Find<T>() where T : Component => Object.FindObjectOfType<T>();
}
