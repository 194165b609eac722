/*
 * Each frame moves this object's renderer to the "Background" sorting layer while SlowMoController
 * reports slow motion, and to "Foreground" otherwise. SlowMoController's instance must exist by
 * this Start, or Update throws.
 */
using UnityEngine;

public class ParticlesOrderSlowMo : MonoBehaviour 
{
	private SlowMoController smc;
	private Renderer rend;

	// Use this for initialization
	void Start () 
	{
		smc = SlowMoController.GetInstance();
            rend = GetComponent<Renderer>();
	}

	// Update is called once per frame
	void Update () 
	{
		ChangeParticleRenderOrder();
	}

	void ChangeParticleRenderOrder()
	{
		if (smc.IsSlowMoActive())
		{
                rend.sortingLayerName = "Background";
		}
		else 
		{
                rend.sortingLayerName = "Foreground";
		}
	}
}
