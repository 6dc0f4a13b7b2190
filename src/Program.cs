// The start: it does Unity's part, building the game's scene and running a frame for each command typed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

// Scene objects that the command loop reads; BuildScene assigns them again on every rebuild, so
// the loop always sees the current scene.
GameObject startButton, ground, wall;
Collider2D resetWall;
AudioButton audio;

// Creates a GameObject, which its constructor adds to GameObject.all so RunFrame will find it,
// then attaches a new component of type T and returns that component.
T Add<T>(string name, string tag = "Untagged") where T : Component, new() => new GameObject(name, tag).AddComponent<T>();

// Builds the whole scene from nothing; SceneManager.LoadScene empties GameObject.all before
// calling this through SceneManager.build, so no objects from the last scene remain.
void BuildScene(int sceneBuildIndex)
{
    var game = Add<GameManager>("GameController", "GameController");
    game.panelEndGame = Add<ShareButton>("PanelEndGame").gameObject;
    game.scoreText = Add<TextMeshProUGUI>("Score");
    game.scoreText.text = "0";
    game.endScoreText = Add<TextMeshProUGUI>("EndScore");
    game.highScoreText = Add<TextMeshProUGUI>("HighScore");
    game.tutorialText = Add<TextMeshProUGUI>("Tutorial");
    game.tutorialText.text = "Tap to fly";
    startButton = new GameObject("StartButton", "StartButton");
    var bird = Add<AudioSource>("Bird").gameObject.AddComponent<BirdController>();
    bird.gameObject.AddComponent<Rigidbody2D>();
    bird.jumpClip = new() { name = "jump" };
    bird.pointClip = new() { name = "point" };
    bird.dieClip = new() { name = "die" };
    ground = Add<ObjectMove>("Ground").gameObject;
    wall = Add<WallMove>("Wall").gameObject;
    wall.transform.position = new(13, 4, 0);
    wall.AddComponent<Collider2D>();
    resetWall = Add<Collider2D>("ResetWall", "ResetWall");
    audio = Add<Button>("AudioButton").gameObject.AddComponent<AudioButton>();
    audio.onButtonImage = new() { name = "sound on" };
    audio.mutedButtonImage = new() { name = "sound off" };
}

// Hooked up before anything loads, so a later LoadScene call from a script rebuilds the scene
// through BuildScene.
SceneManager.build = BuildScene;
BuildScene(0);
MonoBehaviour.RunFrame();
while (true)
{
    var game = GameManager.instance;
    var ends = game.panelEndGame.activeSelf;
    var running = Time.timeScale > 0;
    // Prints one status line; OfType<string> drops the null entries, so hidden parts leave no
    // empty slot between the bars.
    Console.WriteLine(string.Join(" | ", new[]
    {
        "ground " + ground.transform.position.X.ToString("0.##"),
        "wall " + wall.transform.position.ToString("0.##"),
        audio.audioButton.image.sprite.name,
        startButton.activeSelf ? "[start]" : null,
        game.tutorialText.enabled ? game.tutorialText.text : null,
        game.scoreText.enabled ? game.scoreText.text : null,
        ends ? $"{game.endScoreText.text} | {game.highScoreText.text} | [share] [restart] [exit]" : null,
    }.OfType<string>()));

    var command = Console.ReadLine();
    switch (command)
    {
        // ReadLine gives null when input ends, and that ends the program.
        case null: return;
        // A key goes into Input.pressed, which RunFrame clears after Update, so it counts only
        // during the frame run below.
        case "space": Input.pressed.Add(KeyCode.Space); break;
        case "click": Input.pressed.Add(0); break;
        case "start" when startButton.activeSelf: game.OnStartButton(); break;
        case "mute": audio.OnMuteAudioButton(); break;
        case "share" when ends: game.panelEndGame.GetComponent<ShareButton>().OnClickShareButton(); break;
        case "restart" when ends: game.OnRestartButton(); break;
        case "exit" when ends: game.OnExitButton(); break;
        // With no physics engine, passing the wall, crashing and the wall reaching the edge are
        // faked by sending the matching collision messages; they are only allowed while timeScale
        // is above zero.
        case "pass" when running: BirdController.Instance.gameObject.SendMessage("OnTriggerEnter2D", wall.GetComponent<Collider2D>()); break;
        case "crash" when running: BirdController.Instance.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D()); break;
        case "edge" when running: wall.SendMessage("OnTriggerEnter2D", resetWall); break;
    }
    // A numeric command runs that many frames, so "30" runs 30 and "0" runs none; any other
    // command, including the ones handled above, runs exactly one frame.
    for (var frames = int.TryParse(command, out var count) ? count : 1; frames > 0; frames--)
        MonoBehaviour.RunFrame();
}
