using UnityEngine;

public class PromeniDodaotke : MonoBehaviour
{
    int red_broj;
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Same signature as PromeniPozadinu.Promeni; the body is empty, so calls do nothing.
    /// </summary>
    public void Promeni(bool shuffle)
    {
    }
}
