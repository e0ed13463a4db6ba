/*
 * Eases a tk2d camera's zoom factor each frame: in toward maxZoom, out toward 1, holding while
 * Zooming is none.
 */
using UnityEngine;

public class ZoomCamera : MonoBehaviour {
    public float maxZoom;
    public float zooming_Rate;
    public Zoom Zooming=Zoom.none;
    float zoomRate=1f;

	void Start () {
	
	}
	
	void Update () {

        switch (Zooming)
        {
            case Zoom.zoomIn:
                // The check happens before the step, so it can overshoot: a maxZoom of 1.5 with a
                // rate of 0.2 goes 1.2, 1.4, 1.6 and then stops.
                if (zoomRate <= maxZoom)
                {
                    zoomRate = zoomRate + zooming_Rate;
                    gameObject.GetComponent<tk2dCamera>().ZoomFactor = zoomRate;
                }
                break;

            case Zoom.zoomOut:

                if (zoomRate > 1f)
                {
                    zoomRate = zoomRate - zooming_Rate;
                    gameObject.GetComponent<tk2dCamera>().ZoomFactor = zoomRate;
                }
                break;

        }
	}

   
 
}
