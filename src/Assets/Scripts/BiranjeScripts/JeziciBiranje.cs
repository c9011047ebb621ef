/*
 * Language panel that hides itself on Escape or on a completed tap of btnBack, using the same
 * press-and-release raycast match as the main menu.
 */
using UnityEngine;

public class JeziciBiranje : MonoBehaviour
{
    private string rez = string.Empty;
    private void Start()
    {

    }
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            gameObject.SetActive(false);
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            // Pressing only records the hit name; this branch takes no action.
            if (rez != string.Empty && rez != "Zatamni" && rez != "Slider")
            {

            }
        }

        if (Input.GetMouseButtonUp(0))  //end click
        {
            // The release must hit the same object as the press before btnBack counts.
            if (rez != string.Empty && rez != "Zatamni")
            {    //mali qv za dugmad
                string krajnjiRez = RaycastFunct(Input.mousePosition);
                if (rez == krajnjiRez)
                {

                    if (krajnjiRez == "btnBack")
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same raycast as the main menu: z offset 4.71, range 30, returns the hit name or an empty
    /// string.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        var ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
