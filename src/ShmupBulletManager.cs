/*
 * Builds a pool of 50 inactive bullets parented under this object, and the first manager to start
 * becomes the static Instance; Spawn reuses the first inactive bullet by calling its Init.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShmupBulletManager : MonoBehaviour
{
    public static ShmupBulletManager Instance;
    public Object BulletPrefab;
    public List<ShmupBullet> Bullets;

    private const int MAX_BULLETS = 50;

    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        for (int i = 0; i < MAX_BULLETS; i++)
        {
            ShmupBullet newBullet = ((GameObject)Instantiate(BulletPrefab)).GetComponent<ShmupBullet>();
            newBullet.transform.parent = transform;
            newBullet.gameObject.SetActive(false);
            Bullets.Add(newBullet);
        }
    }

    void Update()
    {

    }

    public void Spawn(Object owner, Vector3 position, Vector3 velocity, float life)
    {
        // Yields null when every pooled bullet is active, so the request is dropped rather than
        // growing the pool.
        var newBullet = Bullets.FirstOrDefault(bul => !bul.gameObject.activeSelf);
        if(newBullet)
        {
            newBullet.Init(owner, position, velocity, life);
        }
    }
}
