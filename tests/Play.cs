using UnityEngine;
using Xunit;

// The engine's scene is one for the process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>The example's scene, built in an empty engine and not yet started.</summary>
	public static Scene Build(int seed = 1)
	{
		Engine.Reset();
		Random.seed = seed;
		return Scene.Build();
	}

	/// <summary>The scene after its first frame, when every Start has run.</summary>
	public static Scene Load(int seed = 1)
	{
		Scene scene = Build(seed);
		Engine.Step();
		return scene;
	}

	public static bool Near(Vector3 a, Vector3 b)
	{
		return (a - b).magnitude < 0.01f;
	}

	public static bool Near(Quaternion a, Quaternion b)
	{
		return System.Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.9999f;
	}

	/// <summary>How many live copies of a prefab stand in the scene; each one found is taken out to find the next.</summary>
	public static int CountAndRemove(string name)
	{
		int count = 0;
		for (GameObject found = GameObject.Find(name); found != null; found = GameObject.Find(name))
		{
			Object.Destroy(found);
			count++;
		}
		return count;
	}
}
