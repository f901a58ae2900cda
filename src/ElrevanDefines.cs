/*
 * Static flags shared by the viewer scripts: 3D and 360 layout, debug keys and overlays, and other
 * build-wide switches.
 */
using UnityEngine;

public class ElrevanDefines : MonoBehaviour {

    public static bool ELREVAN_3D = true;        
    public static bool ELREVAN_360 = true;          
    public static bool ELREVAN_BUILD = true;       
    public static bool ELREVAN_ALWAYSVRMODE = true; 
    public static bool ELREVAN_DEBUG = false;       
    public static bool ELREVAN_HMD = false;         
}
