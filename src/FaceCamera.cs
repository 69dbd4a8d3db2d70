/*
 * Each frame, turns this object to share the viewer's forward direction.
 */
using UnityEngine;

public class FaceCamera : MonoBehaviour {

    public Transform viewer;

    public void Start()
    {
    }

    public void Update()
    {
        transform.forward = viewer.transform.forward;
    }
}
