/*
 * Static sound and vibration flags plus chosen bike index, kept across scenes.
 */
using UnityEngine;

public class GlobalVars : MonoBehaviour {


    public static bool sound=true;
    public static bool vib = true;

    public static int motoElegida;

}
