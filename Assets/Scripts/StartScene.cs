/*
 * Waits 2.5 seconds after the scene starts, then loads the scene named Global.
 */
using System.Collections;
using UnityEngine;

public class StartScene : MonoBehaviour
{
    // Use this for initialization
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("Global");
    }
}
