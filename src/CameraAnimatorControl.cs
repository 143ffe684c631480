/*
 * An empty static class with no state or methods.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CameraAnimatorControl
{
}
