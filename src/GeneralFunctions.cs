/*
 * Static helpers shared by other scripts: a loading indicator, a mobile-platform test, conversions
 * between world and screen points, rich-text colour wrapping and opening a URL.
 */
using UnityEngine;

public class GeneralFunctions : MonoBehaviour
{
    public static void StartLoadingIndicator()
    {
        Handheld.StartActivityIndicator();
    }

    public static void StopLoadingIndicator()
    {
        Handheld.StopActivityIndicator();
    }

    // must be static
    public static bool IsMobile()
    {
        // Compares the platform's enum name as text; in the Mac or Windows editor, any active
        // touch also counts as mobile.
        if (Application.platform.ToString() == "IPhonePlayer" || Application.platform.ToString() == "Android" || Application.platform.ToString() == "WP8Player")
        {
            return true;
        }
        if (Application.platform ==  RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (Input.touchCount != 0)
            {
                Debug.Log("Using Unity Remote");
                return true;
            }
        }
        return false;
    }

    public static Vector2 WorldToScreen(Vector3 point3D, Camera _camera)
    {
        return _camera.WorldToScreenPoint(point3D);
    }
    
    public static Vector3 ScreenToWorld(Vector2 point2D, Camera _camera)
    {
         // Uses the negated camera z as depth, so for a camera facing along +z the result lies on
         // the z = 0 plane.
         return _camera.ScreenToWorldPoint(new Vector3(point2D.x, point2D.y, -_camera.transform.position.z));
    }


    public static string ColoredText(object initialString, Color color)
    {
        // Scales each 0 to 1 channel to 0 to 255 and writes two hex digits per channel, e.g. (1,
        // 0.5, 0) gives #FF7F00; alpha is dropped before the text is wrapped in a rich-text color
        // tag.
        string hexColor = string.Format("#{0:X2}{1:X2}{2:X2}", (int)(color.r * 255f), (int)(color.g * 255f), (int)(color.b * 255f));
        Debug.Log(hexColor);
        initialString = "<color=" + hexColor + ">" + initialString + "</color>";
        return initialString.ToString();
    }

    public static string ColoredText(object initialString, Color32 color)
    {
        string hexColor = string.Format("#{0:X2}{1:X2}{2:X2}", color.r, color.g, color.b);
        Debug.Log(hexColor);
        initialString = "<color=" + hexColor + ">" + initialString + "</color>";
        return initialString.ToString();
    }

    public static string ColoredText(object initialString, string color)
    {
        initialString = "<color=" + color + ">" + initialString + "</color>";
        return initialString.ToString();
    }

    public static void GoToURL(string url)
    {
        Application.OpenURL(url);
    }
}
