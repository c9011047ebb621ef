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
        bool MozeAnim = true;
    }
    void Update()
    {
        if (MozeAnim == true)
        {
            MozeAnim = false;
        }
    }

    IEnumerator PustiAnimaciju()
    {
        return null;
    }

    IEnumerator Trepni()
    {
        return null;
    }

    IEnumerator Zevaj()
    {
        return null;
    }
}
