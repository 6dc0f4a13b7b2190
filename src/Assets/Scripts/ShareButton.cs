/*
 * Shares the score with a screenshot: a click builds a message from the score label text, then a
 * coroutine captures the screen, writes it as a PNG to the temp cache, and hands file and text to
 * NativeShare.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ShareButton : MonoBehaviour
{
    private string _shareMessage;

    public void OnClickShareButton()
    {
        _shareMessage = "Geeperzzz Mister I cant believe I scored " + GameManager.instance.scoreText.text + " points in Flappy Bird!";

        StartCoroutine(TakeScreenshotAndShare());
    }

    private IEnumerator TakeScreenshotAndShare()
    {
        // ReadPixels should run after rendering completes, so waiting for frame end captures the
        // finished frame.
        yield return new WaitForEndOfFrame();

        Texture2D ss = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        ss.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        ss.Apply();

        string filePath = Path.Combine(Application.temporaryCachePath, "shared img.png");
        File.WriteAllBytes(filePath, ss.EncodeToPNG());

        // To avoid memory leaks
        Destroy(ss);

        new NativeShare()
            .AddFile(filePath)
            .SetSubject("Flappy Bird")
            .SetText(_shareMessage)
            .SetUrl("https://github.com/yasirkula/UnityNativeShare")
            .SetCallback((result, shareTarget) => Debug.Log("Share result: " + result + ", selected app: " + shareTarget))
            .Share();
    }
}
