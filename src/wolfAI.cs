/*
 * Drives a predator that chases the nearest Sheep-tagged object when it is close and wanders
 * otherwise, using the same STATE machine as enemy1AI. Each frame it finds all sheep, picks the
 * nearest by squared distance, and cycles through rand, move and questions, reusing toFood as the
 * chase state. While Global.Conducting is set, move freezes the body instead of steering it.
 */
using UnityEngine;

public class wolfAI : MonoBehaviour
{
    private STATE state = STATE.rand;
    private float timer;
    public float minTimer = 0.5f, maxTimer = 2.5f;
    public float speed = 1.0f;
    /// <summary>
    /// Compared against squared distance, so 16 means a chase radius of 4 units.
    /// </summary>
    public float MaxDist2 = 16.0f;
    private Vector3 moveDir;
    public GameObject[] Sheeps;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }

        // Rescanned every frame, so sheep that are added or removed are picked up on the next
        // frame.
        Sheeps = RefreshSheeps();
        GameObject closestSheep = GetClosestSheep(Sheeps);
        switch (state)
        {
            case STATE.questions:

                questions(closestSheep);
                break;


            case STATE.rand:
                timer = UnityEngine.Random.Range(minTimer, maxTimer);

                moveDir = randDir();
                state = STATE.move;
                break;

            case STATE.move:
                move(moveDir);

                state = STATE.questions;
                break;
            case STATE.toFood:
                if (closestSheep)
                {
                    // Steers straight at the sheep. Setting timer to -1 means that once the sheep
                    // leaves range, questions starts a new wander at once.
                    moveDir = closestSheep.transform.position - transform.position;
                    moveDir = Vector3.Normalize(moveDir);
                    timer = -1;
                    state = STATE.move;
                }
                else
                {
                    state = STATE.questions;
                }
                break;
            case STATE.runFromFire:
                if (closestSheep)
                {
                    moveDir = -closestSheep.transform.position + transform.position;
                    moveDir = Vector3.Normalize(moveDir);
                    timer = 0;
                    state = STATE.move;
                }
                else
                {
                    state = STATE.questions;
                }

                break;



        }



    }

    Vector3 randDir()
    {
        Vector3 dir;
        dir.x = Random.Range(-1f, 1f);
        dir.y = 0;
        dir.z = Random.Range(-1f, 1f);
        return Vector3.Normalize(dir);
    }

    GameObject[] RefreshSheeps()
    {
        return GameObject.FindGameObjectsWithTag("Sheep");

    }
    GameObject GetClosestSheep(GameObject[] sheeps)
    {
        GameObject closest=null;
        float dist2 = float.PositiveInfinity;
        Vector3 pos = transform.position;
        foreach (var sheep in sheeps)
        {
            Vector3 difference = sheep.transform.position - pos;
            float curDist2 = difference.sqrMagnitude;
            if (curDist2 < dist2)
            {
                dist2 = curDist2;
                closest = sheep;
            }
        }
        return closest;
    }
    // DIR IS NORMALIZED!
    void move(Vector3 dir)
    {
        if (!Global.Conducting)
        {
            Debug.DrawRay(transform.position, dir * 100, Color.blue);

            transform.rotation = Quaternion.LookRotation(dir);
            // Restores physics after a conducting freeze, because the else branch made the body
            // kinematic.
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Rigidbody>().velocity = transform.forward * speed;

        }
        else
        {
            // Halts the body and makes it kinematic until Conducting is cleared.
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity*0;
            GetComponent<Rigidbody>().isKinematic = true;

        }

    }

    void questions(GameObject closestSheep)
    {
        if (closestSheep)
        {
            Vector3 diff = closestSheep.transform.position - transform.position;

            float dist = Vector3.SqrMagnitude(diff);
            // Example: a sheep offset by (3,0,2) gives 13, which is under 16, so the wolf chases
            // it; an offset of (4,0,1) gives 17, so it keeps wandering.
            if (dist < MaxDist2)
            {
                if (closestSheep.name == "Fire")
                {
                    state = STATE.runFromFire;
                }
                else if (closestSheep.tag == "Sheep")
                {


                    // Every candidate was found by the Sheep tag, so any sheep in range starts the
                    // chase.
                    state = STATE.toFood;

                }
            }
            else
            {
                // Outside range, it starts a new wander when the hold time is over, or when
                // velocity x and y are both zero, as after a conducting freeze set the velocity to
                // zero.
                if (timer <=0 || (GetComponent<Rigidbody>().velocity.x ==0 && GetComponent<Rigidbody>().velocity.y == 0))
                {
                    state = STATE.rand;
                }

            }
        }
        else
        {
            if (timer <= 0 || (GetComponent<Rigidbody>().velocity.x == 0 && GetComponent<Rigidbody>().velocity.y == 0))
            {
                state = STATE.rand;
            }
        }
    }
}
