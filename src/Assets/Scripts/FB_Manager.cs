/*
 * Uploads a screenshot to the signed-in Facebook user's photos. MyFBInit stores the PNG bytes and
 * starts SDK initialisation. OnInitComplete then either shares at once or asks for login, and
 * LoginCallback shares only after a successful login. The bytes must be stored before init,
 * because SharePhoto reads them from the field.
 */
using UnityEngine;

public class FB_Manager : MonoBehaviour {
    protected string lastResponse = string.Empty;
    protected string _path = string.Empty;
    protected int _brojka;
    protected byte[] _screenshot;

    void CallFBInit()
    {
        FB.Init(OnInitComplete, OnHideUnity);
    }

    void OnInitComplete()
    {
        Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
        if (!FB.IsLoggedIn)
        {
            CallFBLogin();
        }
        else SharePhoto();
    }

    void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? " + isGameShown);
    }

    void CallFBLogin()
    {
        FB.Login("email,publish_actions", LoginCallback);
    }

    /// <summary>
    /// An error or a cancelled login is only logged through lastResponse, and no upload happens.
    /// </summary>
    void LoginCallback(FBResult result)
    {
        if (result.Error != null)
        {
            lastResponse = "Error Response:\n" + result.Error;
        }
        else if (!FB.IsLoggedIn)
        {
            lastResponse = "Login cancelled by Player";
        }
        else
        {
            lastResponse = "Login was successful!";
            SharePhoto();
        }
        Debug.Log(lastResponse);
    }
    void CallFBLogout()
    {
        FB.Logout();
    }

    public void MyFBInit(byte[] scr)
    {
        _screenshot = scr;
        CallFBInit();
    }

    public void MyLogin()
    {
        CallFBLogin();
    }

    public void MyLogOut()
    {
        CallFBLogout();
    }

    public  void SharePhoto()
    {
        try
        {
            WWWForm wwwForm = new WWWForm();

            // The bytes go out as a multipart field named image. The upload result arrives later
            // in the delegate, and the catch only covers exceptions thrown while the request is
            // built or sent.
            wwwForm.AddBinaryData("image", _screenshot, "InteractiveConsole.png");

            FB.API("me/photos", Facebook.HttpMethod.POST, delegate(FBResult r) { Debug.Log("Result: " + r.Text); }, wwwForm);
        }
        catch (System.Exception e) {
            Debug.Log("Error Response:\n" + e.Message);
        }
    }
}
