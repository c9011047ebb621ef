// Stand-in for the Facebook SDK for Unity (FB, FBResult, Facebook.HttpMethod): sign-in is not
// available here, so FB.Login answers "not logged in" with an error, and FB.API answers an error that
// names the request and the size of the form it got. Init calls back at once. Not the Facebook SDK.
namespace Facebook
{
    public enum HttpMethod { GET, POST, DELETE }
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isGameShown);
    public delegate void FacebookDelegate(FBResult result);
}

public class FBResult
{
    public FBResult(string text, string error) { Text = text; Error = error; }
    public string Text { get; }
    public string Error { get; }
}

public static class FB
{
    public static bool IsLoggedIn => false;

    public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity = null) => onInitComplete?.Invoke();

    public static void Login(string scope, Facebook.FacebookDelegate callback) =>
        callback?.Invoke(new FBResult(null, "Facebook sign-in is not available (stand-in): not logged in"));

    public static void Logout() { }

    public static void API(string query, Facebook.HttpMethod method, Facebook.FacebookDelegate callback, UnityEngine.WWWForm formData = null)
    {
        string error = "{\"error\":\"" + method + " " + query + " refused: not logged in (form of " + (formData?.data.Length ?? 0) + " bytes)\"}";
        callback?.Invoke(new FBResult(error, error));
    }
}
