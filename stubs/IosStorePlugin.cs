// Stand-in for the iOS store plug-in's receiver, on the KontroloriOS object: the store is not rebuilt;
// a restore answers that nothing was bought, and the share and picture requests are printed.
using UnityEngine;

public class IosStorePlugin : MonoBehaviour
{
    void RestorePurchase() => Debug.Log("iOS store: RestorePurchase: nothing bought");
    void postScore(string path) => Debug.Log("iOS store: postScore(" + path + ")");
    void ChoosePicture() => Debug.Log("iOS store: ChoosePicture");
}
