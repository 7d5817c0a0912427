/*
 * Places the tool in Global.ToolPrefab where a left-click ray hits this object's own collider, if
 * the hit lies far enough from every blocking object, then clears the selection and plays a sound.
 */
using UnityEngine;

public class ClickRayCast : MonoBehaviour
{
    public GameObject[] BlockingObjs;
    public float MinSpawnDist = 2;
    // Use this for initialization
    void Start()
    {
		
	}

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && Global.ToolPrefab) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Debug.DrawRay(ray.origin, ray.direction * 100, Color.yellow);
			RaycastHit hit;

			Collider sphere = GetComponent<Collider> ();

			bool didRayhit = sphere.Raycast (ray,out hit, Mathf.Infinity);


			if (didRayhit == true) {

				float MinDist = Mathf.Infinity;

				foreach(GameObject blockingObj in BlockingObjs)
				{
					Vector3 diff = blockingObj.transform.position - hit.point;
					float dist = Vector3.SqrMagnitude(diff);
					if(MinDist > dist)
					MinDist = dist;
				}

				// MinDist holds squared distances, so the default 2 allows spawning only beyond
				// about 1.41 units; with no blocking objects it stays infinite and spawning always
				// passes.
				if(MinDist > MinSpawnDist)
				{
					Vector3 pos = hit.point;
					pos.y += Global.ToolPrefab.transform.localScale.y / 2;
					Instantiate(Global.ToolPrefab, pos, new Quaternion (0, 0, 0, 1));
                        Global.ToolPrefab = null;
                        Global.Selected = HAZARD.None;
                        GetComponent<SoundManager>().PlayRandom();
				}



			}
		}
	}
}
