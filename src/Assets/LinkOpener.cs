/*
 * Opens a URL after logging it. A WebGL build calls the page's openWindow JavaScript function
 * through the __Internal import. Other platforms use Application.OpenURL.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class LinkOpener : MonoBehaviour
{
[DllImport("__Internal", EntryPoint = "openWindow")]
    private static extern void openWindow(string url);

    public void OpenURL(string url)
    {
        Debug.Log(string.Format("Opening link {0}. platform: {1}", url, Application.platform));  // Editorissa tarkastelu

        if(Application.platform == RuntimePlatform.WebGLPlayer)
        {
            openWindow(url);
        }

        else
        {
            Application.OpenURL(url);
        }
    }
}
