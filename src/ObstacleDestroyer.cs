/*
 * Removes its obstacle once it reaches x −7 or further left; test flashes the shared sprite
 * material white, which affects every renderer that uses that material.
 */
using UnityEngine;

public class ObstacleDestroyer : MonoBehaviour
{
    SpriteRenderer obstacleSpriteRenderer;

    public void test()
    {
        obstacleSpriteRenderer = GetComponent<SpriteRenderer>();
        obstacleSpriteRenderer.sharedMaterial.SetFloat("_FlashAmount", 1);
        obstacleSpriteRenderer.sharedMaterial.SetColor("_FlashColor", Color.white);
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x <= -7f)
        {
            Destroy(gameObject);
        }
    }
}
