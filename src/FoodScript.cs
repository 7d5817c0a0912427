using UnityEngine;

public class FoodScript : MonoBehaviour
{
    private float EatTimer;
    public int HP=3;
    public float eatingTime=1.0f;

    // Start is called before the first frame update
    void Start()
    {
        EatTimer = eatingTime;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Runs per touching collider each physics step, so two sheep drain EatTimer twice as fast.
    /// Defaults: 3 HP × 1 s gives about 3 s of contact for one sheep.
    /// </summary>
    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "Sheep")
        {
            EatTimer -= Time.deltaTime;
            if (EatTimer < 0)
            {
                HP--;
                EatTimer = eatingTime;
            }
            if (HP <= 0)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
