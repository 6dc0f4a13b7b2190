/*
 * Drives the player bird. Update jumps on Space or left click while time runs, trigger contacts
 * play a point sound and add score through GameManager, and any collision plays the death sound
 * and ends the game. The static Instance set in Awake lets the audio button toggle global listener
 * pause.
 */
using UnityEngine;

public class BirdController : MonoBehaviour
{
    public float jumpForce;

    private GameObject _gameController;
    private GameObject _obj;

    // Sound
    AudioSource _audioSource;
    public AudioClip jumpClip;
    public AudioClip pointClip;
    public AudioClip dieClip;

    private bool _isMuted;

    public static BirdController Instance;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        _obj = this.gameObject;
        jumpForce = 200;
        _isMuted = false;
        AudioListener.pause = _isMuted;

        _audioSource = _obj.GetComponent<AudioSource>();
        if (_gameController == null)
        {
            _gameController = GameObject.FindGameObjectWithTag("GameController");
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // Time.timeScale is 0 before the start button and after game over, so taps are ignored
        // then.
        if (Time.timeScale > 0 && (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0)))
        {
            _audioSource.clip = jumpClip;
            _audioSource.Play();

            // The force adds to the current velocity rather than replacing it, so quick taps
            // stack.
            _obj.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpForce));
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        EndGame();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        _audioSource.clip = pointClip;
        _audioSource.Play();

        GameManager.instance.AddScoreText();
    }

    private void EndGame()
    {
        _audioSource.clip = dieClip;
        _audioSource.Play();

        _gameController.GetComponent<GameManager>().EndGame();
    }

    public void MuteAudio()
    {
        _isMuted = !_isMuted;
        AudioListener.pause = _isMuted;
    }
}
