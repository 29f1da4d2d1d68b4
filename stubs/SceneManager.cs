// Stand-in for the Unity engine, not the engine itself: scene loading through builders that the
// host registers for each build index, in place of Unity's scene files.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static int? pending;
        static AsyncOperation loading;
        static int loadingScene;

        /// <summary>Stand-in only: the build index of the scene loaded last.</summary>
        public static int LoadedScene { get; private set; } = -1;

        /// <summary>Stand-in only: raised after a scene is built, with its build index.</summary>
        public static event Action<int> SceneLoaded;

        /// <summary>Stand-in only: the host's builder for a build index.</summary>
        public static void Register(int buildIndex, Action builder) => builders[buildIndex] = builder;

        // As in Unity, the load happens at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        // The progress climbs over a few frames before the scene loads.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            loading = new AsyncOperation();
            loadingScene = sceneBuildIndex;
            return loading;
        }

        internal static void EndFrame()
        {
            if (loading != null)
            {
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                if (loading.progress >= 0.9f)
                {
                    AsyncOperation done = loading;
                    loading = null;
                    Load(loadingScene);
                    done.progress = 1;
                    done.isDone = true;
                }
            }
            if (pending is int index)
            {
                pending = null;
                Load(index);
            }
        }

        static void Load(int index)
        {
            if (!builders.TryGetValue(index, out Action builder))
            {
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in Engine.Objects.Where(g => g.transform.parent == null && !g.persistent).ToArray())
                Engine.DestroyNow(go);
            Engine.Build(builder);
            LoadedScene = index;
            SceneLoaded?.Invoke(index);
        }

        internal static void Reset()
        {
            pending = null;
            loading = null;
            LoadedScene = -1;
        }
    }
}
