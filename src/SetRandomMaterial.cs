/*
 * At start, gives the renderer one material picked at random from materialPrefabs.
 */
using UnityEngine;

public class SetRandomMaterial : MonoBehaviour {

	public Material[] materialPrefabs;
	// Use this for initialization
	void Start () {
		int i = Random.Range (0, materialPrefabs.Length);
		this.renderer.material = materialPrefabs[i];
	}
	

}
