/*
 * Holds one process-wide static flag, isCheckComplete, which starts out true.
 */
using UnityEngine;

public class csApp42 : MonoBehaviour 
{
    public static bool isCheckComplete = true;
}
