/*
 * Lists three zoom states; zoomOut and none implicitly take the values 1 and 2.
 */
using UnityEngine;

public enum Zoom
{
    zoomIn = 0,
    zoomOut,
    none
}
