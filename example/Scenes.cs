// The game's scenes and prefabs, built by the start from the first commit's classes (engine scenes are not
// shipped): scene 0 "00_Loading", 1 "01_StandardGame", 2 "02_ChallangeKick".
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	public static void Register ()
	{
		RegisterPrefabs ();
		Engine.AddScene (0, "00_Loading", () => Build (Loading));
		Engine.AddScene (1, "01_StandardGame", () => Build (StandardGame));
		Engine.AddScene (2, "02_ChallangeKick", () => Build (ChallangeKick));
	}

	static void RegisterPrefabs ()
	{
		RegisterWorldPrefabs ();
		RegisterUIPrefabs ();
		RegisterKickPrefabs ();
	}

	static void StandardGame ()
	{
		StandardGameWorld ();
		StandardGameUI ();
	}

	static void Build (System.Action build)
	{
		HashSet<GameObject> kept = new HashSet<GameObject> (Engine.SceneObjects ());
		build ();
		Kit.Settle (Engine.SceneObjects ().Where (go => !kept.Contains (go)));
	}

	static GameObject Prefab (string path, System.Func<GameObject> build)
	{
		return Engine.AddPrefab (path, () => {
			GameObject root = build ();
			Kit.Settle (Kit.Tree (root));
			return root;
		});
	}
}
