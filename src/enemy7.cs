/*
 * Moves this object each frame toward a fixed world point at 2.5 units per second; MoveTowards
 * stops there without overshooting.
 */
using System;
using UnityEngine;

[Serializable]
public class enemy7 : MonoBehaviour
{
    public float speed;

    void Update()
    {
        float distCovered = 2.5f * Time.deltaTime;

         transform.position = Vector3.MoveTowards(transform.position, new Vector3(-33.22f, 0.109f, 38f), distCovered);
    }
}
