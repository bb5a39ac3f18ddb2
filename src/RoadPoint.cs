/*
 * A road link whose object is destroyed at Start. When a point with no next meets another
 * RoadPoint's trigger, it adopts that point's next and destroys the other point.
 */
using UnityEngine;

public class RoadPoint : MonoBehaviour {

    public RoadPoint next;
	void Start () {
        Destroy(gameObject);
	}


    void LoadCar()
    {
        
    }
	
	// Update is called once per frame
	void Update () {
	}

    void OnDrawGizmos()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (next == null )
        {
            if (other.GetComponent<RoadPoint>())
            {
                next=other.GetComponent<RoadPoint>().next;
                Destroy(other.gameObject);
            }
        }
    }
}
