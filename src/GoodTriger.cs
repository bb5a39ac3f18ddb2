/*
 * Counts objects named good inside its trigger, raising totleGoods on enter and lowering it on
 * exit, and posts GoodChange after each change.
 */
using UnityEngine;

public class GoodTriger : MonoBehaviour
{
    public int totleGoods;

    public Transform[] goods;
	void Start ()
    {
        for (int i = 0; i < goods.Length; i++)
        {
            // Reparents every good to the parent of this object's root, so they no longer move
            // with that hierarchy.
            goods[i].parent = transform.root.parent;
        }
	}

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name =="good")
        {
            totleGoods--;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "good")
        {
            totleGoods++;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        }
    }
}
