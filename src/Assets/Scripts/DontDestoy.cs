using UnityEngine;


public class DontDestoy : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Keeps this object alive when a new scene is loaded.
        DontDestroyOnLoad(gameObject);
    }

}
