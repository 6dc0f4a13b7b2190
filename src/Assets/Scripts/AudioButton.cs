/*
 * Toggles game audio from a UI button: each click flips a local muted flag, tells BirdController
 * to flip its listener pause, and swaps the button sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioButton : MonoBehaviour
{
    public Button audioButton;

    public Sprite onButtonImage;
    public Sprite mutedButtonImage;

    private bool _isMuted;

    private void Start()
    {
        _isMuted = false;
        audioButton = GetComponent<Button>();

        audioButton.image.sprite = onButtonImage;
    }

    public void OnMuteAudioButton()
    {
        // Both flags start false, so they stay in step.
        _isMuted = !_isMuted;

        BirdController.Instance.MuteAudio();

        if (_isMuted)
        {
            audioButton.image.sprite = mutedButtonImage;
        }
        else
        {
            audioButton.image.sprite = onButtonImage;
        }
    }
}
