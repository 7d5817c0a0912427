/*
 * Drives a wandering agent that heads for the nearest Food hazard and flees the nearest Fire. Each
 * frame it finds every object tagged Hazard, picks the nearest, and steps a small state machine.
 * In that machine, rand chooses a direction and a hold time, move sets the Rigidbody velocity, and
 * questions decides the next state. Velocity persists on the body, so the agent keeps going
 * between the single frames it spends in move.
 */
using UnityEngine;

/// <summary>
/// States shared with wolfAI. Each Update handles exactly one of them.
/// </summary>
enum STATE
{
    questions,
    rand,
    move,
    toFood,
    runFromFire

}
public class enemy1AI : MonoBehaviour
{
    private STATE state = STATE.rand;
    private float timer;
    public float minTimer = 0.5f, maxTimer = 2.5f;
    public float speed = 1.0f;
    private Vector3 moveDir;
    public GameObject[] Hazards;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Only counts down while positive, so the hold time ends at a small negative value that
        // questions reads as expired.
        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }

        Hazards = RefreshHazards();
        GameObject closestHazard = GetClosestHazard(Hazards);
        switch (state)
        {
            case STATE.questions:

                questions(closestHazard);
                break;


            case STATE.rand:
                // With the defaults, a wander direction is held for 0.5 to 2.5 seconds before
                // questions allows a new one.
                timer = UnityEngine.Random.Range(minTimer, maxTimer);

                moveDir = randDir();
                state = STATE.move;
                break;

            case STATE.move:
                move(moveDir);

                state = STATE.questions;
                break;
            case STATE.toFood:
                if (closestHazard)
                {
                    // The direction is recomputed every cycle, so the agent keeps steering at the
                    // current nearest food. Setting timer to -1 makes it wander at once if the
                    // food disappears.
                    moveDir = closestHazard.transform.position - transform.position;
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
                if (closestHazard)
                {
                    // Points from the fire to the agent, the reverse of the food case.
                    moveDir = -closestHazard.transform.position + transform.position;
                    moveDir = Vector3.Normalize(moveDir);
                    timer = -1;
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

    GameObject[] RefreshHazards()
    {
        return GameObject.FindGameObjectsWithTag("Hazard");
    }
    GameObject GetClosestHazard(GameObject[] hazards)
    {
        GameObject closest = null;
        // Compares squared distances to avoid square roots. With no hazards the loop is skipped
        // and null is returned.
        float dist2 = float.PositiveInfinity;
        Vector3 pos = transform.position;
        foreach (var hazard in hazards)
        {
            Vector3 difference = hazard.transform.position - pos;
            float curDist2 = difference.sqrMagnitude;
            if (curDist2 < dist2)
            {
                dist2 = curDist2;
                closest = hazard;
            }
        }
        return closest;
    }
    // DIR IS NORMALIZED!
    void move(Vector3 dir)
    {
        Debug.DrawRay(transform.position, dir * 100, Color.blue);

        transform.rotation = Quaternion.LookRotation(dir);
        GetComponent<Rigidbody>().velocity = transform.forward * speed;


    }

    void questions(GameObject closestHazard)
    {
        if (closestHazard)
        {
            // Placed prefabs carry the "(Clone)" suffix, so both names are checked. Any other
            // name, such as a box, lets the agent wander as with no hazard.
            if (closestHazard.name == "Fire" || closestHazard.name == "Fire(Clone)")
            {
                state = STATE.runFromFire;
            }
            else if (closestHazard.name == "Food" || closestHazard.name == "Food(Clone)")
            {
                state = STATE.toFood;

            }
            else if (timer <= 0)
            {
                state = STATE.rand;
            }
        }
        else
        {
            if (timer <= 0)
            {
                state = STATE.rand;
            }

        }
    }
}
