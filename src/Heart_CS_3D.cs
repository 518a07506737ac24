/*
 * Heartbeat icon whose Heart_Beat animation loops while life is below 1 and beats faster as life
 * drops. Speed is 3 minus 2 times life, so 0.5 gives 2 and 0 gives 3. At full life the clip is set
 * to play once, so it stops at its end.
 */
using UnityEngine;

public class Heart_CS_3D : MonoBehaviour {

	private Transform heart_reload;
	private float life = 1;

	// Use this for initialization
	void Start () {
		animation.Stop();
		heart_reload = transform.FindChild("Heart_Reload");
	}
	
	// Update is called once per frame
	void Update () {
		if (life < 1)
		{
			if (!animation.isPlaying)
			{
				animation["Heart_Beat"].wrapMode = WrapMode.Loop;
				animation.Play();
			}
			else
			{
				float speed = 3 - life * 2;
				animation["Heart_Beat"].speed = speed;
			}
		}
		else
		{
			animation["Heart_Beat"].wrapMode = WrapMode.Once;
			if (animation.isPlaying)
			{
			}
		}
	}

	public void Life(float life_perc_rec)
	{
		life = life_perc_rec;
	}

	public void Death()
	{
		Destroy(gameObject);
	}

	public void Reload()
	{
		heart_reload.particleSystem.Play();
		animation.CrossFade("Heart_Reload");
	}
}
