using UnityEngine;

/// <summary>
/// A pooled bullet of ShmupBulletManager: Init shows it at a position, and it flies at its
/// velocity until its life is spent, then it is idle (inactive) again.
/// </summary>
public class ShmupBullet : MonoBehaviour
{
    private Vector3 velocity;
    private float life;

    public void Init(Object owner, Vector3 position, Vector3 velocity, float life)
    {
        transform.position = position;
        this.velocity = velocity;
        this.life = life;
        gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += velocity * Time.deltaTime;
        life -= Time.deltaTime;
        if (life <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
