/*
 * Plays an idle face loop of three blinks at random 2–4 second intervals followed by a 1.5 second
 * yawn, repeated for as long as the object is active.
 */
using UnityEngine;
using System.Collections;

public class PushtajAnimGlavna : MonoBehaviour
{
    public GameObject Mecka;
    public GameObject OciOtvorene;
    public GameObject OciZatvorene;
    public GameObject UstaOtvorena;
    public GameObject UstaZatvorena;
    bool MozeAnim = true;

    void Start()
    {   }

    void OnEnable()
    {
        // Deactivating the object stops its coroutines and would leave MozeAnim false, so
        // re-enabling it re-arms the loop.
        MozeAnim = true;
    }
    void Update()
    {
        if (MozeAnim == true)
        {
            // The flag is cleared before starting so that only one loop runs at a time; the
            // coroutine sets it again when it finishes.
            MozeAnim = false;
            StartCoroutine(PustiAnimaciju());
        }
    }

    IEnumerator PustiAnimaciju()
    {
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(Random.Range(2f, 4f));
            yield return StartCoroutine(Trepni());
        }
        yield return StartCoroutine(Zevaj());
        MozeAnim = true;
    }

    IEnumerator Trepni()
    {
        OciOtvorene.SetActive(false);
        OciZatvorene.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        OciZatvorene.SetActive(false);
        OciOtvorene.SetActive(true);
    }

    IEnumerator Zevaj()
    {
        UstaZatvorena.SetActive(false);
        UstaOtvorena.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        UstaOtvorena.SetActive(false);
        UstaZatvorena.SetActive(true);
    }
}
