/*
 * Draws a route in the editor: each gizmo pass collects the child transforms and links them with
 * red lines in hierarchy order.
 */
using System;
using UnityEngine;

public class Paths : MonoBehaviour {
    public Transform[] Nodes;

    [HideInInspector]
    public Transform[] finalpoints;

    void OnDrawGizmos()
    {
        Nodes = transform.GetComponentsInChildren<Transform>();
        GameObject temp = transform.gameObject;
        finalpoints = Array.FindAll(Nodes, delegate (Transform child)
        {
            // GetComponentsInChildren includes this object itself, which is dropped by name, so a
            // child with the same name is dropped too.
            return (child.name != temp.name) ? true : false;
        });

        Gizmos.color = Color.red;
        for (int i = 0; i < finalpoints.Length - 1; i++)
        {
            Gizmos.DrawLine(finalpoints[i].position, finalpoints[i + 1].position);
        }
    }
}
