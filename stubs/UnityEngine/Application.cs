// Stand-in for Unity's Time, Application and Resources: game time driven by EngineHost.Frame, scenes and prefabs registered by the host.
using System;

namespace UnityEngine
{
	public static class Time
	{
		internal static float dt, udt, now, realNow, scale = 1, fixedStep = 0.02f;
		internal static int frames;
		internal static bool inFixedStep;

		// Scaled; inside FixedUpdate and collision messages it is the fixed step, as in Unity.
		public static float deltaTime { get { return inFixedStep ? fixedStep : dt; } }
		public static float unscaledDeltaTime { get { return udt; } }
		public static float time { get { return now; } }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0, value); } }
		public static float fixedDeltaTime { get { return fixedStep; } set { fixedStep = value; } }
		public static float realtimeSinceStartup { get { return realNow; } }
		public static int frameCount { get { return frames; } }

		internal static void Advance(float delta)
		{
			udt = delta;
			realNow += delta;
			dt = delta * scale;
			now += dt;
			frames++;
		}

		internal static void Reset()
		{
			dt = udt = now = realNow = 0;
			scale = 1;
			fixedStep = 0.02f;
			frames = 0;
			inFixedStep = false;
		}
	}

	public static class Application
	{
		// Queued: the scene is replaced at the end of the current frame.
		public static void LoadLevel(string name) { EngineHost.pendingScene = name; }
		// Unity writes PlayerPrefs when the application quits.
		public static void Quit()
		{
			EngineHost.QuitRequested = true;
			PlayerPrefs.Save();
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return EngineHost.LoadResource(path); }
		public static void UnloadUnusedAssets() { }
		public static void UnloadAsset(Object assetToUnload) { }
	}
}
