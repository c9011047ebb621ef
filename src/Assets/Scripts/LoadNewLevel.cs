/*
 * Waits half a second, then loads NextLevel; only the Splash scene sets it here, and elsewhere the
 * scene name stored earlier by other code is used.
 */
using UnityEngine;
using System.Collections;

public class LoadNewLevel : MonoBehaviour
{
    public static string NextLevel = string.Empty;
    void Start()
    {
        Debug.Log("SPLASH");
        if (Application.loadedLevelName == "Splash")
        {
            NextLevel = "ScenaBiranje";
        }
        StartCoroutine(LoadNew());
    }

    IEnumerator LoadNew()
    {
        yield return new WaitForSeconds(.5f);
        Debug.Log(NextLevel);
        Application.LoadLevel(NextLevel);
    }
}
