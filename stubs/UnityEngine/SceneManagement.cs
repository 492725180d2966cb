// Stand-in for the Unity engine: scene loading, carried out by Engine at the end of the frame.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode
    {
        Single,
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };

        public static void LoadScene(string sceneName)
        {
            if (Engine.HasScene(sceneName)) Engine.sceneToLoad = sceneName;
            else Debug.LogError($"Scene '{sceneName}' couldn't be loaded: no such scene");
        }

        internal static void Loaded(string sceneName) => Engine.Safe(() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single));
    }
}
