using UnityEngine;

/// <summary>
/// Reads the static slowmoUsedStatic flag every frame. While it is set, emission stays on and the
/// start color tracks parentColor's current color, so a color change shows on the next frame.
/// </summary>
public class SlowmotionParticle : MonoBehaviour {

    private ParticleSystem slowmotionParticle;

    public SpriteRenderer parentColor;

    Color blue = new Color(0,0.545f,1,0.8f);
    Color green = new Color(0,1,0.215f,0.8f);
    Color red = new Color(1,0,0,0.8f);
    Color yellow = new Color(1,1,0,0.8f);

	// Use this for initialization
	void Start () {
        slowmotionParticle = GetComponent<ParticleSystem>();
    }
	
	// Update is called once per frame
	void Update () {
        //Turn on the particles during slowmotion. Same color as the player's spaceship.

        if(PlayerManager.slowmoUsedStatic)
        {
            slowmotionParticle.enableEmission = true;
            slowmotionParticle.startColor = parentColor.color;
        }

        else
        {
            slowmotionParticle.enableEmission = false;
        }
	}
}
